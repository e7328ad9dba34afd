/*
 * Carries a call result typed as T, so reading Body needs no cast.
 */
namespace Lornebex.Models
{
    public class ApiDynamicResponceGeneric<T>
    {
        public T Body { get; set; }
    }

}
