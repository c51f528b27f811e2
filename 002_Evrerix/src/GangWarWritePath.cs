/*
 * Builds route XML in Content the same way: the constructor opens root, each WriteOne appends one
 * node, and End must come last to close it.
 */
using UnityEngine;

public class GangWarWritePath {

	public string Content = string.Empty;
	
	public GangWarWritePath()
	{
		Content +=  "<root>\n";
	}
	
	public void WriteOne(int index, int from, int to, int distance, string through = null)
	{
		// A null through is written as "-"; every node gets speed 200.
		if(through == null)
		{
			Content += "<node id=\"" + index + "\"  from=\"" + from + "\" to=\"" + to + "\" dis=\"" + distance + "\" through=\"-\" speed=\"200\" />\n";
		}else
		{
			Content += "<node id=\"" + index + "\"  from=\"" + from + "\" to=\"" + to + "\" dis=\"" + distance + "\" through=\"" + through + "\" speed=\"200\" />\n";
		}
	}
	
	public void End()
	{
		Content += "</root>\n";
	}
}
