/*
 * Names two serialization formats, binary and document, with fixed values 0 and 1.
 */
namespace ValroRo.BusinessObjects
{
	public enum SerializedFormat
	{
		Binary = 0,
		Document = 1,
	}
}
