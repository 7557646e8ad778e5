/*
 * Declares a contract for a value that carries a settable weight and combines with another value
 * of its type.
 */
namespace Blending {
  internal interface IBlendable<T> {
    T Blend(T value, float weight);
    T Value {
      get;
      set;
    }
    float GetWeight();
    void SetWeight(float weight);
  }
}
