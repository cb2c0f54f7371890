/// <summary>
/// Two image formats: PNG is 0 and the default, JPEG is 1.
/// </summary>
public enum IOSGalleryLoadImageFormat
{
	PNG,
	JPEG
}
