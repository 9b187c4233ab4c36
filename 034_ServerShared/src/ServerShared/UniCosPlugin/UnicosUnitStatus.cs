/*
 * Unit status values, implicitly numbered from NotActive at 0 to Inserted_Reallocated at 5.
 */
namespace ServerShared.UniCosPlugin
{
	public enum UnicosUnitStatus
	{
		NotActive,

		Active,

		Request,

		Error,

		Repl,
		Inserted_Reallocated,
	}
}
