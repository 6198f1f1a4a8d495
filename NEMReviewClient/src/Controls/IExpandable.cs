/*
 * Internal contract exposing two read-only integer sizes, one collapsed and one expanded, plus a
 * read-only expanded flag.
 */
namespace NEM_Review_Client.Controls
{
	internal interface IExpandable
	{
		int CollapsedSize { get; }
		int ExpandedSize { get; }
		bool Expanded { get; }
	}
}
