/*
 * Declares an empty class with no fields or methods.
 */
namespace com.bridator.util
{
	using global::System;

	[Obsolete]
	public class LicenseVerifier : global::java.lang.Object
	{
	}
}
