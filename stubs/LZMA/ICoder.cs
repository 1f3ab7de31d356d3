// Stand-in for the rest of the LZMA SDK (of which src/SevenZip is part): the progress callback interface that Code takes.
namespace SevenZip
{
	public interface ICodeProgress
	{
	}
}
