using System;
using Firebase;
using Firebase.Invites;
using Firebase.Messaging;

using UnityEngine;

public class FireBaseMimenia:MonoBehaviour
{
	Firebase.FirebaseApp app;

	void Start()
	{
        StartDynamicLinks();
        StartNotifications();
	}

    /// <summary>
    /// Creates the Firebase app before subscribing to the invite events.
    /// </summary>
    void StartDynamicLinks(){
			app = Firebase.FirebaseApp.Create();

			FirebaseInvites.InviteReceived += OnInviteReceived;
			FirebaseInvites.InviteNotReceived += OnInviteNotReceived;
			FirebaseInvites.ErrorReceived += OnErrorReceived;
	
    }
    void OnInviteReceived(object sender, InviteReceivedEventArgs e)
    {
        // An empty id means the link carried no invitation, so no conversion is reported.
        if (e.InvitationId != String.Empty)
        {
            Debug.Log("Invite received: Invitation ID: " + e.InvitationId);
   
            FirebaseInvites.ConvertInvitationAsync(e.InvitationId).
                ContinueWith(HandleConversionResult);
        };
        // A deep link may arrive with or without an invitation, so it is checked on its own.
        if (e.DeepLink != null && !String.IsNullOrEmpty(e.DeepLink.AbsoluteUri))
        {
            Debug.Log("Invite received: Deep Link: " + e.DeepLink.AbsoluteUri);
      
        }
    }
    void HandleConversionResult(System.Threading.Tasks.Task pAction)
    {
    }

    void OnInviteNotReceived(object sender, EventArgs e)
    {
        Debug.Log("No Invite or Deep Link received on start up");

    }

    void OnErrorReceived(object sender, InviteErrorReceivedEventArgs e)
    {
        Debug.LogError("Error occurred received the invite: " + e.ErrorMessage);

    }

	public void StartNotifications(){
		// Subscribe to Token events & Message Events
		FirebaseMessaging.TokenReceived += OnTokenReceived;
		FirebaseMessaging.MessageReceived += OnMessageReceived;
	}
	// Callback for TokenReceived event
	public void OnTokenReceived(object sender, TokenReceivedEventArgs token)
	{
		// Token Diagnostic print. Use this token to send message to this device from Firebase console.
		Debug.Log("Received Registration Token: " + token.Token);
    }

	// Callback for MessageReceived event
	public void OnMessageReceived(object sender, MessageReceivedEventArgs e)
	{
		// Shows the notification body as floating text; a message of data alone has none.
		if (e.Message.Notification != null)
			SoaringText.instance.Init(e.Message.Notification.Body);
		Debug.Log("Received a new message from: " + e.Message.From);
    }

}
