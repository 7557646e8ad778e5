/*
 * Holds an empty class whose only member is a parameterless constructor.
 */
namespace DSkin.Providers
{
    public class DSkinGridListColumnProvider
    {
        public DSkinGridListColumnProvider()
        {

        }
    }
}
