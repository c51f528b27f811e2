/*
 * Dialog that hosts a DiscoveryManager on its discoveryObj child. Initialize wraps the manager,
 * gives it a reference back to this panel and initializes it, and Dispose disposes it after the
 * base. SetCityId forwards the city to the manager, so it must be called after Initialize.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
using KXSGCodec;
// 发现的详细弹窗界面
public class CityDiscoveryPanel : DomamolDialogBase {
	public CityDiscoveryPanel() {}

		private GameObject discoveryPanel;
		private DiscoveryManager discoveryManager;

	protected override void Initialize() {
		base.Initialize();

		discoveryPanel = Find("discoveryObj") as GameObject;
		discoveryManager = ScriptManager.Instance.WrapperScriptBehaviour<DiscoveryManager>(discoveryPanel, string.Empty);
		discoveryManager.cityDiscoveryPanel=this;
	    discoveryManager.Initialize();

	}

	protected override void Dispose() {
		base.Dispose();
		discoveryManager.Dispose();
	}

	public void SetCityId(int cityId){
		discoveryManager.SetCityId(cityId);
	}
}
