/*
 * Accumulates XML in Content: the constructor opens root, WriteOne adds a node, End closes root.
 */
using UnityEngine;

public class GangWarWriteLoc {

	public string Content = string.Empty;

	public GangWarWriteLoc()
	{
		Content += "<root>\n";
	}

	public void WriteOne(int index, int x, int y)
	{
		Content += "<node id=\"" + index + "\"  x=\"" + x + "\" y=\"" + y + "\" />\n";
	}

	public void End()
	{
		Content += "</root>\n";
	}
}
