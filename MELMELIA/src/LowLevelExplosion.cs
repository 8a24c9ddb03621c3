/*
 * Records, for each item reached in a bill-of-materials explosion, the deepest level at which it
 * appears, in a static dictionary keyed by item ID. Explode enters the top assembly at level 0 and
 * then runs the base walk, which asks ExplodeUpLevel for a new explosion object per component and
 * records that component's level. The dictionary is shared by all instances and outlives a run, so
 * Reset must precede a fresh one.
 */
using System;
using System.Collections.Generic;
using DALROTIX.Quick;
namespace DALROTIX
{
  public class LowLevelExplosion: Assembly
  {   public static Dictionary <string, LowLevel> dictLowLevel = new Dictionary<string, LowLevel>();
      public LowLevelExplosion(Session inSession) : base(inSession){}
      public LowLevelExplosion(Item inItem) : base(inItem){}
      public static void Reset()
      { dictLowLevel = new Dictionary<string, LowLevel>();
      }
      /// <summary>
      /// The top assembly starts at level 0; if it also turns up as a component deeper down, that
      /// level replaces it.
      /// </summary>
      public override void Explode(bool reset, double startQuantity, bool fullLevel, ref bool startup)
      { AddLowLevel(this,0);
        base.Explode(reset,startQuantity,fullLevel,ref startup);
      }
      protected override Assembly ExplodeUpLevel(Item compItem, int level)
      { LowLevelExplosion assy = new LowLevelExplosion(compItem);
        AddLowLevel(compItem,level);
        return assy;
      }
      protected override void ExplodeWorkLevel(string mainAssyName, BOMComponent comp, double QtyRequired, double QtyToBuild, bool fullLevel, int level)
      { base.ExplodeWorkLevel(mainAssyName,comp,QtyRequired,QtyToBuild,fullLevel,level);
      }
      private void AddLowLevel(Item workItem, int level)
      { try
        { LowLevel lowLevel;
          // A null ID makes this throw; the catch only logs the message, so the item goes
          // unrecorded.
          if(dictLowLevel.TryGetValue(workItem.ID, out lowLevel))
          { lowLevel = dictLowLevel[workItem.ID];
            // Only raise the level, so a part used at several depths keeps its deepest one, e.g.
            // levels 1 then 3 leave 3.
            if(level > lowLevel.Level) { lowLevel.Level = level; }
          }
          else
          { lowLevel = new LowLevel(workItem.ID,workItem.FullName);
            lowLevel.Level = level;
            dictLowLevel.Add(lowLevel.ID,lowLevel);
          }
        }
        catch(Exception ex)
        { DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
        }
      }

  }

}
