/*
 * Separates normal blobs from secure ones, with explicit values 0 and 1.
 */
namespace Lornebex.Models
{
	public enum BlobType
	{
		Normal = 0,
		Secure = 1
	}
}
