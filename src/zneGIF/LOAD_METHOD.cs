namespace zneGIF{

	/// <summary>
	/// Chooses how many GIF frames are decoded when a GIF is first loaded.
	/// </summary>
	public enum LOAD_METHOD{
		NO_FRAME_AT_FIRST,				//----- So that no frame is loaded until requested
		ONE_FRAME_AT_FIRST,				//----- loads 1 frame ;  situations like frame playing is not need ,simply to play last frame, so you load only 1st frame & play the last one
		ALL_FRAME_AT_FIRST				//----- loads all frames
	}

}
