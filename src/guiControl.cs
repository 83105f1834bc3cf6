/// <summary>
/// The shared copy of the screens' buttoncalculations: for a texture designed for a page of
/// pageres pixels, ydashval becomes pageres/width and zval pageres/height.
/// </summary>
public class guiControl {
	public static float xval;
	public static float xdashval;
	public static float ydashval;
	public static float zval;

	public static void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen){
		xval=buttonwidth/buttonheight;
		xdashval=buttonwidth*minscreen/pageres;
		ydashval=minscreen/xdashval;
		zval=xval*ydashval;
	}
}
