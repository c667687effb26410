/// <summary>
/// Lists two application build variants, numbered 0 and 1.
/// </summary>
public enum AppType
{
	GooglePlay_iOsFree = 0,
	Amazon_iOsFull = 1,
}
