namespace BrabeDor
{
	/// <summary>
	/// The separate viewing window. While one is open the main form leaves its own layout alone.
	/// </summary>
	public partial class ViewerForm : System.Windows.Forms.Form
	{
	}
}
