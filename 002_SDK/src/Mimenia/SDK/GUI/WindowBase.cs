using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK;
using Mimenia.SDK.Items;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Quests;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Plugins;
using Mimenia.SDK.IAP;
using Mimenia.SDK.Tools;
using Mimenia.SDK.Config;
using Mimenia.SDK.Networking;
using Mimenia.SDK.Road;
using Mimenia.SDK.SocialPlatforms;
using Mimenia.SDK.BannerRouter;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using EventHandler = Mimenia.SDK.EventHandler;

namespace Mimenia.SDK.GUI
{
    public abstract class WindowBase : MonoBehaviour
    {
        public bool IsOpened { get { throw null; } }
        protected bool isLoading;
        protected float AnimationTime;
        protected virtual void Awake() { throw null; }
        public virtual void OnOpen() { throw null; }
        public virtual void OnClose() { throw null; }
        protected virtual bool TryOpen() { throw null; }
        protected virtual bool TryClose() { throw null; }
        public void Open() { throw null; }
        public virtual bool Open(EntityBase _entity) { throw null; }
        public void Close() { throw null; }
    }
}
