/*
 * Scripts a sit object that sets its sit offset and sit text, picks the first animation in its
 * inventory (falling back to "sit"), and toggles its floating text and transparency. Touching it
 * flips that visibility. When an avatar sits, it hides and asks for animation permission; once
 * granted, the chosen animation replaces the default sit. When the avatar stands, it stops the
 * animation and shows again. Inventory or owner changes reset the script.
 */
using OpenSim.Region.ScriptEngine.Shared;
using LSLString = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLString;
using LSLInteger = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger;
using LSLFloat = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat;
using Vector3 = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3;
using OpenSim.Region.ScriptEngine.Shared.ScriptBase;

namespace SecondLife
{ 
 public class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass
 { 
  public LSLString TITLE = new LSLString("sit");
  public Vector3 offset = new Vector3(0.000000,0.000000,0.300000);
  public LSLString ANIMATION = new LSLString("");
  public LSLInteger visible = TRUE;
  public LSLString avatar = new LSLString("");
  public Vector3 COLOR = new Vector3(1.000000,1.000000,1.000000);
  public LSLFloat ALPHA_ON = new LSLFloat(1.000000);
  public LSLFloat ALPHA_OFF = new LSLFloat(0.000000);
  private void show() 
  { 
   visible = TRUE;
   llSetText(TITLE,COLOR,ALPHA_ON);
   llSetAlpha(ALPHA_ON,ALL_SIDES);
  } 
  
  private void hide() 
  { 
   visible = FALSE;
   llSetText(new LSLString(""),COLOR,ALPHA_ON);
   llSetAlpha(ALPHA_OFF,ALL_SIDES);
  } 
  
  public void default_event_state_entry() 
  { 
   llSitTarget(offset,ZERO_ROTATION);
   // The assignment inside the condition stores the first animation's name, and an empty name
   // means no animation is in inventory.
   if ((ANIMATION = llGetInventoryName(INVENTORY_ANIMATION,(int)(new LSLInteger(0).value))) == new LSLString("")) 
   { 
    llOwnerSay(new LSLString("Error: No animation"));
    ANIMATION = new LSLString("sit");
   }
   llSetSitText(TITLE);
   show();
  } 
  
  public void default_event_touch_start(LSLInteger detected) 
  { 
   if (visible) 
   { 
    hide();
   }
   else 
   { 
    show();
   } 
  } 
  
  public void default_event_changed(LSLInteger change) 
  { 
   // Sitting and standing arrive as link changes, so the other flags are only checked when this
   // one is absent.
   if ((change & CHANGED_LINK) != new LSLInteger(0)) 
   { 
    avatar = llAvatarOnSitTarget();
    if (avatar != NULL_KEY) 
    { 
     hide();
     llRequestPermissions((string)avatar,PERMISSION_TRIGGER_ANIMATION);
    }
    else 
    { 
     // The animation is only stopped once some avatar has granted permissions.
     if (llGetPermissionsKey() != NULL_KEY) 
     { 
      llStopAnimation(ANIMATION);
     } 
     show();
    } 
   }
   else 
   { 
    if ((change & CHANGED_INVENTORY) != new LSLInteger(0)) 
    { 
     llResetScript();
    } 
    if ((change & CHANGED_OWNER) != new LSLInteger(0)) 
    { 
     llResetScript();
    } 
   } 
  } 
  
  public void default_event_run_time_permissions(LSLInteger perm) 
  { 
   if ((perm & PERMISSION_TRIGGER_ANIMATION) != new LSLInteger(0)) 
   { 
    // Stops the built-in sit so the inventory animation replaces it.
    llStopAnimation(new LSLString("sit"));
    llStartAnimation(ANIMATION);
    hide();
   } 
  } 
  
 } 
} 
