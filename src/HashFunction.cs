/*
 * Hash algorithms, each a distinct single bit, so OR-combinations stay distinguishable.
 */
namespace Welberix.Search.Core
{
	public enum HashFunction
	{
		SHA1 = 0x01,
		SHA256 = 0x02,
		SHA512 = 0x04,
		MD5 = 0x08

	}
}
