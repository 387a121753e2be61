namespace BrabeDor
{
	/// <summary>
	/// The kind of object the Properties tab is set up for.
	/// </summary>
	public enum PropertiesType
	{
		Gallery,
		Artwork
	}
}
