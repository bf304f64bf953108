using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

namespace Firebase.Invites
{
    public static class FirebaseInvites
    {
        public static event EventHandler<InviteReceivedEventArgs> InviteReceived;
        public static event EventHandler<EventArgs> InviteNotReceived;
        public static event EventHandler<InviteErrorReceivedEventArgs> ErrorReceived;
        public static Task ConvertInvitationAsync(string invitationId) { throw null; }
    }
}
