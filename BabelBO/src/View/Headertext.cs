/*
 * Header text categories. SoldToCustomer is the zero value.
 */
namespace Vallalor.Babel.View
{
	public enum Headertext
	{
        SoldToCustomer,
        Faulty,
        Burnout,
        Other,
	}
}
