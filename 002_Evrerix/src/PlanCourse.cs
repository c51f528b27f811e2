/*
 * Seeds a shortest-path search: every node except the origin gets an empty PassedPath keyed by its
 * ID, then each node one edge from the origin records the origin as passed and takes that edge's
 * weight.
 */
using System;
using System.Collections;

public class PlanCourse {
	 private Hashtable htPassedPath;
	 // 路线规划类，传入图中所有节点和起始节点（图中节点的序号）,构造函数中初始化图中起始节点的权重
	 public PlanCourse(ArrayList nodeList, String originID) {
		htPassedPath = new Hashtable();
		EdgeNode originNode = null;
		for (int i = 0; i < nodeList.Count; i++) {
			 EdgeNode node = (EdgeNode) nodeList[i];
			 if (node.ID == originID) {
				 originNode = node;
			 } else {
					// 将除起点之外的节点放进hashtable，以TerminalNode为键(key)
					PassedPath path = new PassedPath(node.ID);
					// Hashtable.Add throws on a duplicate node ID.
					htPassedPath.Add(node.ID, path);
				 }
		 }
		 if (originNode == null) {
			 throw new Exception("The origin node is not exist !");
		 }
		InitializeWeight(originNode);
	 }
	 // 根据起始节点的EdgeList 设置 起始节点 能直接到达的节点的权重
	 private void InitializeWeight(EdgeNode originNode) {
		 if (originNode.EdgeList == null || originNode.EdgeList.Count==0) {
			 return;
		 }
		 for (int i = 0; i < originNode.EdgeList.Count; i++) {
			 Edge edge = (Edge) originNode.EdgeList[i];
			 PassedPath knownPath = this[edge.EndNodeID];
			 // Edges back to the origin or to IDs not in nodeList have no entry and are skipped;
			 // if two edges reach one node, the later weight wins.
			 if (knownPath == null) {
				 continue;
			 }
			 knownPath.PassedIDList.Add(originNode.ID);
			 knownPath.Weight = edge.Weight;
		 }
	 }
	 // 根据节点ID获取《该节点终点的》已走过路径和该路径的权重
	 public PassedPath this[String nodeID] {
		 get {
			 return (PassedPath)htPassedPath[nodeID];
		 }
	 }
}
