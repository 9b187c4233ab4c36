/*
 * API-side enums; unlike the Data enums they have no unknown or delu members.
 */
namespace CoCon.Video.Models {
	public enum VideoInputType {
		WebCam,
		InputBox,
		SDI
	}

	public enum VideoSelectorType {
		InterpreterDesk,
		MultiMediaUnit,
		OutputBox,
		SDI
	}
}
