using System.Linq;

namespace Toggling.Experiments
{
	/// <summary>
	/// Provides functionality to convert between experimental variant values and their
	/// string representations.
	/// </summary>
	/// <typeparam name="TVariant">
	/// The type that represents the different variants of the experiment.
	/// </typeparam>
	public interface IVariantsStringConverter<TVariant>
	{
		/// <summary>
		/// Converts a variant value to its invariant string representation.
		/// </summary>
		/// <param name="value">The variant value to be converted.</param>
		/// <returns>The invariant string value of the variant value.</returns>
		string ToString(TVariant value);

		/// <summary>
		/// Obtains a reference to the variant value that corresponds to the given
		/// invariant string value.
		/// </summary>
		/// <param name="value">The invariant string representation of a variant value.</param>
		/// <param name="result">
		/// When the method call returns, contains the variant value obtained from the string 
		/// representation if the conversion succeeded, or the default value if the conversion
		/// failed. This parameter is passed uninitialized.
		/// </param>
		/// <returns>
		/// A boolean value indicating if the conversion succeeded or not.
		/// </returns>
		bool TryParseString(string value, out TVariant result);
	}
}
