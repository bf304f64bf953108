/*
 * Tracks each player's population count and limit through static hooks on global entity events. An
 * entity adds its database-defined population and limit when it is created or repaired, and
 * removes them when it is destroyed. Builders and unrepaired entities are skipped. Before a
 * purchase, the current count plus the population still pending in builders plus the new entity's
 * population is checked against the limit. Per-entity values are cached once from the entity
 * database, and the builder total stays cached until any builder is confirmed or built.
 */
using System;
using System.Collections.Generic;
using Mimenia.SDK;
using UnityEngine;
using Mimenia.SDK.Entities;

public class Population : PlayerStored
{
    public const string NameShort = "ppl";
    public const string NameFull = "Population";

    static Population()
    {
        // Confirming or finishing any builder drops the cached builder total, so the next read
        // recomputes it.
        EntityBuilder.OnGlobalConfirm += (_builder, _b) => { incompleteInfo = null; };
        EntityBuilder.OnGlobalBuilt += (_base, _b) => { incompleteInfo = null; };

        EntityBase.OnEntityCreate += (_e) => OnEntityAppear(_e, 1);
        EntityBase.OnEntityDestroy += (_base, _b) =>
        {
            // Only destructions whose flag is false subtract population.
            if(!_b)
                OnEntityAppear(_base, -1);
        };
        EntityRepairable.OnEntityRepaired += (_entity) => OnEntityAppear(_entity, 1);

        EntityData.OnCanBuy += CheckPopulationLimit;
    }

    private static Dictionary<EntityData, PopulationInfo> infos;

    public static event Action<Population> OnValuesGlobalChanged;

    public static event Action<int> OnValuesDown;

    public static event Action<int> OnValuesUP;

    public static event Action<int> OnLimitUP;

    public event Action OnValuesChanged;

    public static PopulationInfo IncompletePopulationInfo
    {
        get
        {
            if (incompleteInfo == null)
            {
                // Sums the population of what each current-player builder is constructing, so
                // pending buildings count toward the limit before they exist.
                List<EntityBuilder> builders = Player.Current.Entities.GetEntities<EntityBuilder>();

                incompleteInfo = new PopulationInfo();
                foreach (var builder in builders)
                {
                    incompleteInfo += GetPopulationInfo(builder.Entity);
                }
            }

            return incompleteInfo.Value;
        }
    }

    public static PopulationInfo GetPopulationInfo(EntityData _entity)
    {
        if (_entity == null)
            return new PopulationInfo();

        if (infos == null)
        {
            // Filled once with every database entry and presized to maxID + 1; an entity missing
            // from the database makes the indexer below throw KeyNotFoundException.
            infos = new Dictionary<EntityData, PopulationInfo>(EntityDatabase.instance.maxID + 1);

            foreach (EntityData entry in EntityDatabase.instance.entries)
            {
                infos.Add(entry, new PopulationInfo(entry));
            }
        }

        return infos[_entity];
    }

    private static void OnEntityAppear(EntityBase _entityBase, int _mlt)
    {
        // Builders are skipped here because their pending population is counted through
        // IncompletePopulationInfo.
        if (_entityBase is EntityBuilder) return;

        var info = GetPopulationInfo(_entityBase.EntityData);

        {
            var repairable = _entityBase as EntityRepairable;
            // An unrepaired entity contributes nothing now, and OnEntityRepaired adds it later.
            if (repairable != null && !repairable.IsRepaired) return;
        }

        if (!info.isFilled) return;

        var player = _entityBase.Player;

        // _mlt is 1 on appearance and -1 on removal: a house with limit 20 raises the limit by 20
        // when built and lowers it by 20 when destroyed. The fields are written directly, so
        // OnValuesChanged fires once below instead of once per setter.
        player.Population.value += info.Value * _mlt;
        player.Population.limit += info.Limit * _mlt;
        player.Population.OnValuesChanged.Execute();

        if (info.Limit * _mlt > 0)
        {
            OnLimitUP.Execute(info.Limit);
        }
        else
        {
            OnValuesDown.Execute(info.Limit);
        }

        if (info.Value * _mlt > 0)
        {
            OnValuesUP.Execute(info.Value);
        }
        else
        {
            OnValuesDown.Execute((info.Value));
        }
    }

    [SerializeField, Candlelight.PropertyBackingField("Value")]
    private int value;

    [Tooltip("Начальный лимит населения")]
    public int LimitStart = 100;

    [SerializeField, Candlelight.PropertyBackingField("Limit")]
    private int limit;

    #region Static values

    private static PopulationInfo? incompleteInfo;

    #endregion

    private void Awake()
    {
        // Only the current player's population reports global changes; other players' instances
        // are deactivated.
        if (Player.IsCurrent())
        {
            OnValuesChanged += () =>
            {
                OnValuesGlobalChanged.Execute(this);
            };
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    #region Public API

    public int Value
    {
        get { return value; }
        set
        {
            this.value = value;
            OnValuesChanged.Execute();
        }
    }

    public int Limit
    {
        get { return limit; }
        set
        {
            limit = value;
            OnValuesChanged.Execute();
        }
    }

    #endregion

    private static void CheckPopulationLimit(EntityData _entity, ref bool _buy, ref string _msg)
    {
        var info = GetPopulationInfo(_entity);

        if (!info.isFilled) return;

        // Entities that add no population, such as limit-only ones, are never blocked.
        if (info.Value > 0)
        {
            // For example, value 95, pending 3, new entity 5 and limit 100 give 103, which exceeds
            // 100, so the purchase is refused.
            if (Player.Current.Population.Value + IncompletePopulationInfo.Value + info.Value > Player.Current.Population.Limit)
            {
                _buy = false;
                _msg = "FailPopulationLimit";
            }
        }
    }

    public override void BeforeDeserialize()
    {
        // Before loading, the count is reset to zero and the limit to LimitStart.
        value = 0;

        limit = LimitStart;
    }

    public override JsonObject Serialize()
    {
        return null;
    }

    public override void Deserialize(JsonObject _data)
    {
    }

    public struct PopulationInfo
    {
        public bool isFilled;
        public int Value;
        public int Limit;

        public PopulationInfo(DatabaseEntry _entry)
        {
            // Reads the entry's "population" and "maxPopulation" local values, each defaulting to
            // 0.
            var local = Filter<FilterValuesGlobalData, FilterValuesLocalData>.GetLocals(_entry);

            if (local != null)
            {
                Value = local.GetValue("population", 0);
                Limit = local.GetValue("maxPopulation", 0);

                // isFilled marks entries that affect population at all; when both values are zero,
                // the entry is ignored everywhere.
                isFilled = Value != 0 || Limit != 0;
            }
            else
            {
                isFilled = false;
                Value = 0;
                Limit = 0;
            }
        }

        public PopulationInfo(int _value, int _limit)
        {
            Value = _value;
            Limit = _limit;

            isFilled = Value != 0 || Limit != 0;
        }

        public static PopulationInfo operator +(PopulationInfo _lhs, PopulationInfo _rhs)
        {
            // The sum recomputes isFilled, so (2, 0) plus (-2, 0) gives an unfilled info.
            return new PopulationInfo(_lhs.Value + _rhs.Value, _lhs.Limit + _rhs.Limit);
        }
    }
}
