/// <summary>
/// Four profile image sizes, with member names lowercase as written.
/// </summary>
public enum FacebookProfileImageSize {

	large,
	normal,
	small,
	square
}
