// Stand-in for the rest of the LZMA SDK (of which src/SevenZip is part): the progress callback interface.
namespace SevenZip
{
	public interface ICodeProgress
	{
		void SetProgress(long inSize, long outSize);
	}
}
