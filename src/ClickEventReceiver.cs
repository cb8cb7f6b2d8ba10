/*
 * Relays input events to a receiver object through SendMessage and passes this object as the
 * argument; when no receiver is assigned, Start finds one by name and then sends OnCreate.
 */
using UnityEngine;
using System.Collections;

public class ClickEventReceiver : MonoBehaviour 
{
	public GameObject Reciver;
	string RootName = string.Empty;

	void _SendMessage(string messageName)
	{
		if(Reciver == null)
		{
			Debug.LogWarning("Not Find Reciver:" + gameObject.name);
			return;
		}

		Reciver.SendMessage(messageName, gameObject);
	}

	// Use this for initialization
	void Awake () 
	{
	}

	IEnumerator Start () 
	{
		if(Reciver == null)
		{
			// Polls once per second with no limit, so OnCreate is not sent until a matching object
			// exists.
			while(true)
			{
				Reciver = GameObject.Find("GUI@" + RootName);
				if (Reciver != null)
				{
					break;
				}
				
				yield return new WaitForSeconds(1.0f);
			}
		}
		
		_SendMessage("OnCreate");
	}

	void OnClick()
	{
		_SendMessage("OnClick");
	}

	void OnPress(bool isPressed)
	{
		if (enabled)
		{
			if(isPressed)
				_SendMessage("OnPress");
			else
				_SendMessage("OnRelease");
		}
	}

	void OnActivate()
	{
	}
}
