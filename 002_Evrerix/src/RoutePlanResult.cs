/*
 * Plain holder pairing a path's node ID array with its total weight; the setters replace each
 * value and the getters return the same references.
 */
using System;

public class RoutePlanResult {
	 // 到某一点的权重最小的路径节点的ID集合
	 private String[] passedNodeIDs;
	 // 权重最小路径的权重总和
	 private Double weight;
	 public RoutePlanResult(String[] strings, Double d) {
		 this.passedNodeIDs = strings;
		 this.weight = d;
	 }

	public String[] getPassedNodeIDs() {
		return passedNodeIDs;
	}

	public void setPassedNodeIDs(String[] passedNodeIDs) {
		this.passedNodeIDs = passedNodeIDs;
	}

	public Double getWeight() {
		return weight;
	}

	public void setWeight(Double weight) {
		this.weight = weight;
	}
}
