/*
 * Reports this prim's local position and rotation to link number 1 when told to by link messages,
 * and can also remove or halt itself. The remembered pose in vLastpos and rLastrot lets "Set" skip
 * a report when nothing has moved, while "All" always reports. "Reset" clears that memory, and
 * rezzing restarts the script so the constructor starts it over.
 */
using OpenSim.Region.ScriptEngine.Shared;
using OpenSim.Region.ScriptEngine.Shared.Api.Runtime;

namespace SecondLife 
{ 
  public partial class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass
  { 
    public Script()
    {
      debug = new LSL_Types.LSLInteger(0);
      // Sent as the number argument of every report, so receivers can filter on 5001.
      linkchannel = new LSL_Types.LSLInteger(5001);
      vLastpos = new LSL_Types.Vector3((double)new LSL_Types.LSLFloat(0.000000),(double)new LSL_Types.LSLFloat(0.000000),(double)new LSL_Types.LSLFloat(0.000000));
      rLastrot = new LSL_Types.Quaternion((double)new LSL_Types.LSLFloat(0.000000),(double)new LSL_Types.LSLFloat(0.000000),(double)new LSL_Types.LSLFloat(0.000000),(double)new LSL_Types.LSLFloat(0.000000));
    }


    public void default_event_on_rez(LSL_Types.LSLInteger p)
    { 
      llResetScript();
    }

    public void default_event_link_message(LSL_Types.LSLInteger sender_num, LSL_Types.LSLInteger num, LSL_Types.LSLString msg, LSL_Types.LSLString id)
    { 
      if ((msg==new LSL_Types.LSLString("Set")))
      {
        // Waits a random 0 to 3 seconds before reading the pose.
        llSleep((double)llFrand((double)new LSL_Types.LSLFloat(3.000000)));
        LSL_Types.Vector3 pos = llGetLocalPos();
        LSL_Types.Quaternion rot = llGetLocalRot();
        if (((pos!=vLastpos)|| (rot!=rLastrot)))
        { 
          // The message is the position text, then "|", then the rotation text, with an empty key.
          llMessageLinked(1, (int)linkchannel, (string)((((LSL_Types.LSLString)pos + new LSL_Types.LSLString("|")) + (LSL_Types.LSLString)rot)), (string)new LSL_Types.LSLString(""));
        }

        // Stored whether or not a report went out.
        vLastpos = pos;
        rLastrot = rot;
      }
      else
      {
        if ((msg==new LSL_Types.LSLString("Remove")))
        {
          // A nonzero debug only stops the script and keeps it in inventory, where it can be run
          // again.
          if (((bool)debug))
          {
            llSetScriptState((string)llGetScriptName(), (int)FALSE);
          }
          else
          {
            llRemoveInventory((string)llGetScriptName());
          }
        }
        else
        {
          if ((msg==new LSL_Types.LSLString("Reset")))
          {
            vLastpos = new LSL_Types.Vector3((double)new LSL_Types.LSLInteger(0),(double)new LSL_Types.LSLInteger(0),(double)new LSL_Types.LSLInteger(0));
            // Uses the identity rotation <0,0,0,1>, not the constructor's all-zero value.
            rLastrot = new LSL_Types.Quaternion((double)new LSL_Types.LSLInteger(0),(double)new LSL_Types.LSLInteger(0),(double)new LSL_Types.LSLInteger(0),(double)new LSL_Types.LSLInteger(1));
          }
          else
          {
            if ((msg==new LSL_Types.LSLString("All")))
            {
              LSL_Types.Vector3 pos = llGetLocalPos();
              LSL_Types.Quaternion rot = llGetLocalRot();
              // Unlike "Set", the pose is read before the random wait.
              llSleep((double)llFrand((double)new LSL_Types.LSLFloat(3.000000)));
              llMessageLinked(1, (int)linkchannel, (string)((((LSL_Types.LSLString)pos + new LSL_Types.LSLString("|")) + (LSL_Types.LSLString)rot)), (string)new LSL_Types.LSLString(""));
            }
          }
        }
      }

    }
  }
}
