/*
 * Kinds of registration; Undefined, value 0, is the enum's default.
 */
namespace wifiProtSL
{
	public enum RegistrationType
	{
		Undefined = 0,
		Ads,
		Paid
	}
}
