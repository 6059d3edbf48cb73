namespace Assets.ExtensionMethods
{
	/// <summary>
	/// Component extensions that cupcake and cuptuping import; they call none.
	/// </summary>
	public static class ComponentExtensions
	{
	}
}
