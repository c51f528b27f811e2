/*
 * Empty virtual SetData hook that derived item components can override to take data.
 */
using UnityEngine;

public class BaseItem : MonoBehaviour 
{
	public virtual void SetData(object data) 
	{
		
	}

}
