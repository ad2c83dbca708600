/*
 * Holds InstallModeValidator's result: where the product's registry key was found, if anywhere.
 */
namespace Polenter.ElvaVia.Utils
{
	public enum InstallMode
	{
		Unknown,
		ThisUser,
		AllUsers
	}
}
