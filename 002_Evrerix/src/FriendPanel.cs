using UnityEngine;
using mdyx2;

public class FriendPanel : JallavanDialogBase
{
	private UIButton backBtn;
	
	public FriendViewControl ViewControl;
	
	protected override void Initialize ()
	{
		base.Initialize ();
		backBtn = Find ("Button_Back") as UIButton;
		// Ensures ViewControl is never null after Initialize.
		if (transform.GetComponent<FriendViewControl>() == null)
		{
			transform.gameObject.AddComponent<FriendViewControl>();
		}
		ViewControl = transform.GetComponent<FriendViewControl>();
		UIEventListener.Get(backBtn.gameObject).onClick += OnClickBack;
		
	}
	
	private void OnClickBack(GameObject go)
	{
		AudioManager.Play (AudioEnum.Audio_Button_Click);
		Close();
	}
	
	protected override void Show ()
	{
		base.Show ();
		if (GlobalData.FriendManager.IsInitData)
		{
			// Builds the view only once the friend data is loaded. Otherwise both lists are
			// requested and the view is not built here.
			StartCoroutine(ViewControl.InitViewControl());
		}
		else
		{
			FriendController.Instance.CG_FRIEND();
			FriendController.Instance.CG_FRIEND_ADD_LIST();
		}
	}

}
