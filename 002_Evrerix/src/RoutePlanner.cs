/*
 * Finds the lowest-weight path between two nodes with Dijkstra's method over EdgeNode lists keyed
 * by string id. PlanCourse holds one PassedPath per node. Paln repeatedly takes the unprocessed
 * node of least weight, relaxes its outgoing edges and marks it processed, stopping when no such
 * node is left. GetResult then reads the destination's path.
 */
using System;
using System.Collections;

public class RoutePlanner {
	 public RoutePlanner() {
	 }
	 // 路线规划方法，传入图中所有节点，和起点节点，终点节点（节点在数组中的序号）
	 public RoutePlanResult Paln(ArrayList nodeList, String originID, String destID) {
	 	PlanCourse planCourse = new PlanCourse(nodeList, originID);
	 	EdgeNode minRudeNode = GetMinWeightRudeNode(planCourse, nodeList, originID );
	 	while (minRudeNode != null) {
			PassedPath knownPath = planCourse[minRudeNode.ID];
			for (int i = 0; i < minRudeNode.EdgeList.Count; i++) {
				Edge edge = (Edge) minRudeNode.EdgeList[i];
				PassedPath otherPath = planCourse[edge.EndNodeID];
				// Edges to nodes that have no entry in planCourse are skipped.
				if (otherPath == null) {
					continue;
				}
				Double weight = knownPath.Weight + edge.Weight;
				if (weight < otherPath.Weight ) {
					otherPath.Weight = weight;
					otherPath.PassedIDList.Clear();
					for (int j = 0; j < knownPath.PassedIDList.Count; j++) {
						otherPath.PassedIDList.Add(knownPath.PassedIDList[j].ToString());
					}
					// A path's list holds the nodes before it, ending with the node it was reached
					// from. A node's own id is never added, so the destination itself is absent
					// from the result.
					otherPath.PassedIDList.Add(minRudeNode.ID);
				}
			}
			planCourse[minRudeNode.ID].BeProcessed = true;
			minRudeNode = GetMinWeightRudeNode(planCourse, nodeList, originID);
	 	}
	 	return GetResult(planCourse, destID);
	 }

	 // 获取最终的路线规划结果，返回结果包含到终点的最小权重路径，和该路径的权重
	 private RoutePlanResult GetResult(PlanCourse planCourse, String destID) {
		 PassedPath path = planCourse[destID];
		 if( path.Weight == 0x7fffffff ){
			RoutePlanResult result = new RoutePlanResult(null, 0x7fffffff);
			return result;
		 }
		 String[] passedIDs = new String[path.PassedIDList.Count];
		 for (int i = 0; i < passedIDs.Length; i++) {
			 passedIDs[i] = path.PassedIDList[i].ToString();
		 }
		 RoutePlanResult result2 = new RoutePlanResult(passedIDs, path.Weight);
		 return result2;
	 }

	// 获取尚未选择的权重最小路径的起点节点
	private EdgeNode GetMinWeightRudeNode(PlanCourse planCourse, ArrayList nodeList, String originID) {
		 Double minWeight = Double.MaxValue;
		 EdgeNode minWeightNode = null;
		 for (int i = 0; i < nodeList.Count; i++) {
			 EdgeNode node = (EdgeNode) nodeList[i];
			 // The origin is never picked, so its own edges are not relaxed in this loop.
			 if (node.ID == originID) {
				 continue;
			 }
			 PassedPath path = planCourse[node.ID];
			 if (path.BeProcessed) {
				 continue;
			 }
			 // Because of the strict less-than, a node still at Double.MaxValue is never picked,
			 // which ends the loop once the remaining nodes are unreachable.
			 if (path.Weight < minWeight) {
				 minWeight = path.Weight;
				 minWeightNode = node;
			 }
		 }
		 return minWeightNode;
	 }
}
