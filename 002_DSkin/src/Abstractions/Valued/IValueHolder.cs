/*
 * Declares a contract for holding a value of type T that can be read and set as a float level and
 * blended with a weight.
 */
using System.Runtime.CompilerServices;

namespace Abstractions.Valued
{
	internal interface IValueHolder<T>
	{
		[SpecialName]
		float ReadValue();

		[SpecialName]
		void SetLevel(float value);

		T Value
		{
			get;
			set;
		}

		/// <summary>
		/// Combines source with a float weight to give a new T; how the weight scales it is left to
		/// each implementer.
		/// </summary>
		T ApplyWeight(T source, float weight);
	}
}
