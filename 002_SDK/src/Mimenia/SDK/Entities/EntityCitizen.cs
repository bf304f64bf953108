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

namespace Mimenia.SDK.Entities
{
    public class EntityCitizen : EntityBase
    {
        public event Action<EntityCitizen, QuestInfo> OnSold;
        public EntityBase Target { get { throw null; } set { } }
        protected Unit aba;
        public QuestInfo Quest { get { throw null; } }
        public EntityState CurrentEntityState { get { throw null; } }
        public void StartMoving(EntityBase target) { throw null; }
        public void MoveStop() { throw null; }
        protected void PlayHello(string state) { throw null; }
        protected void PlayJoy() { throw null; }
        protected void TakeQuest() { throw null; }
        protected virtual void OnStop(Unit _unit) { throw null; }
        protected virtual void CompleteQuest() { throw null; }
        protected virtual bool CanTakeQuest() { throw null; }
    }
}
