/*
 * Tracks kills per creep type in two dictionaries keyed by the EnemyInfo object: counts from
 * before and kills added since. SetKillInfo sets both counts and creates records as needed, while
 * UnitKill only adds to the new-kill record. EnemySpecificKillInfo holds one count plus a
 * ForceUnlock flag that replaces the count with a large fixed value.
 */
namespace NewBaron.DataTypes
{
    using System.Collections.Generic;
    using NewBaron.DataTypes;

    public class EnemySpecificKillInfo
    {
        public string EnemyType 
        { get; set; }

        public int ActualNumberOfKills
        { get; set; }

        public int EffectiveNumberOfKills
        {
            get
            {
                if (ForceUnlock)
                {
                    // int.MaxValue / 2 is 1073741823, so two such values summed still fit in an
                    // int.
                    return int.MaxValue / 2;
                }
                else
                {
                    return ActualNumberOfKills;
                }
            }
        }

        public bool ForceUnlock
        { get; set; }

        public override string ToString()
        {
            if (ForceUnlock)
            {
                return EnemyType + " (Force Unlock)";
            }
            else
            {
                return EnemyType + " (" + ActualNumberOfKills + ")";
            }
        }
    }

    public class LevelResearch
    {
        public Dictionary<EnemyInfo, EnemySpecificKillInfo> AdditionalResearch
        { get; set; }

        public Dictionary<EnemyInfo, EnemySpecificKillInfo> NumberOfKillsBefore
        { get; set; }

        public LevelResearch()
        {
            AdditionalResearch = new Dictionary<EnemyInfo, EnemySpecificKillInfo>();
            NumberOfKillsBefore = new Dictionary<EnemyInfo, EnemySpecificKillInfo>();
        }

        public void SetKillInfo(string enemyInfoName, int killsBefore, int newKills)
        {
            var enemyInfo = GlobalContent.EnemyInfo[enemyInfoName];

            SetKillInfo(enemyInfo, killsBefore, newKills);
        }

        /// <summary>
        /// Existing records are reused and only their counts are set, so ForceUnlock on either
        /// record stays as it was. Counts are replaced, not added: calling with 5 and 2 after 10
        /// and 4 leaves 5 and 2.
        /// </summary>
        public void SetKillInfo(EnemyInfo enemyInfo, int killsBefore, int newKills)
        {
            EnemySpecificKillInfo killInfoBefore = null;
            if (NumberOfKillsBefore.ContainsKey(enemyInfo))
            {
                killInfoBefore = NumberOfKillsBefore[enemyInfo];
            }
            else
            {
                killInfoBefore = new EnemySpecificKillInfo();
                killInfoBefore.EnemyType = enemyInfo.Name;
                NumberOfKillsBefore.Add(enemyInfo, killInfoBefore);
            }
            killInfoBefore.ActualNumberOfKills = killsBefore;

            EnemySpecificKillInfo additionalKillInfo = null;
            if (AdditionalResearch.ContainsKey(enemyInfo))
            {
                additionalKillInfo = AdditionalResearch[enemyInfo];
            }
            else
            {
                additionalKillInfo = new EnemySpecificKillInfo();
                additionalKillInfo.EnemyType = enemyInfo.Name;
                AdditionalResearch.Add(enemyInfo, additionalKillInfo);

            }
            additionalKillInfo.ActualNumberOfKills = newKills;
        }

        public void SetKillInfo(EnemyInfo enemyInfo, int killsBefore, EnemySpecificKillInfo additionalKills)
        {
            // The first call makes sure a before-record exists holding killsBefore. The additional
            // record it creates is then replaced by the passed object itself, so later UnitKill
            // calls change the caller's object as well.
            SetKillInfo(enemyInfo, killsBefore, 0);
            AdditionalResearch[enemyInfo] = additionalKills;
        }

        public void UnitKill(EnemyInfo enemyInfo)
        {
            UnitKill(enemyInfo, 1);
        }

        public void UnitKill(EnemyInfo enemyInfo, int amountToIncrease)
        {
            // A creep type with no record starts at 0, so the first UnitKill(info) leaves 1;
            // negative amounts are added as given.
            if (!AdditionalResearch.ContainsKey(enemyInfo))
            {
                AdditionalResearch.Add(enemyInfo, new EnemySpecificKillInfo() { EnemyType = enemyInfo.Name });
            }


            AdditionalResearch[enemyInfo].ActualNumberOfKills += amountToIncrease;
        }

    }
}
