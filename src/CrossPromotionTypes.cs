/// <summary>
/// Callback and enums for cross-promotion platforms, data and downloads.
/// </summary>
public delegate void CrossPromotionCallBack();

public enum PlatformType
{
	ANDROID
}

public enum DataType
{
	ICON,
	FEATURE_GRAPHICS
}

public enum eFileDownloadingState
{
	NotStarted,
	Downloading,
	Downloaded
}
