/*
 * Runs a swinging door: touching toggles it, a collision opens it, and a timer closes it again.
 * door() rotates the object about its local Z axis and tracks whether it is open in is_open, so
 * repeated open or close requests are ignored. Opening saves the local position in mypos, and
 * closing restores it.
 */
using OpenSim.Region.ScriptEngine.Shared;
using LSLInteger = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger; using LSLString = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLString; using LSLFloat = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat; using Vector3 = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3; using Quaternion = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Quaternion;
using System; using System.Collections.Generic; using System.Linq; using System.Text;
namespace SecondLife { public class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass { public Script() { DIRECTION = new LSLInteger(1); SOUND_OPEN = new LSLString("doorOpen"); SOUND_CLOSE = new LSLString("doorClose"); TIMER_CLOSE = new LSLFloat(10f); DOOR_CLOSE = new LSLInteger(0); DOOR_OPEN = new LSLInteger(1); is_open = FALSE; mypos = new Vector3((LSLFloat)(0f), (LSLFloat)(0f), (LSLFloat)(0f)); }
/// <summary>
/// The constructor reassigns these static settings each time an instance is built, replacing the
/// placeholder initial values.
/// </summary>
static LSLInteger DIRECTION = new LSLInteger(0); static LSLString SOUND_OPEN = new LSLString(""); static LSLString SOUND_CLOSE = new LSLString(""); static LSLFloat TIMER_CLOSE = new LSLFloat(0); static LSLInteger DOOR_CLOSE = new LSLInteger(0); static LSLInteger DOOR_OPEN = new LSLInteger(0); LSLInteger is_open = FALSE; Vector3 mypos = new Vector3((LSLFloat)(0f), (LSLFloat)(0f), (LSLFloat)(0f));
private void door(LSLInteger action) { Quaternion rotLocal = new Quaternion((LSLFloat)(0f), (LSLFloat)(0f), (LSLFloat)(0f), (LSLFloat)(0f)); Quaternion rotXYZ = new Quaternion((LSLFloat)(0f), (LSLFloat)(0f), (LSLFloat)(0f), (LSLFloat)(0f)); if((action == DOOR_OPEN)) {
// Without this guard, repeated collisions would rotate the door further with each hit.
if(is_open == TRUE)return;
is_open = TRUE; if(SOUND_OPEN != new LSLString(""))llTriggerSound(SOUND_OPEN, (LSLFloat)(0.8));
mypos = llGetLocalPos();
rotLocal = llGetLocalRot();
// The number is π/2, so with DIRECTION 1 the door turns −90° about Z, and closing turns +90° back.
rotXYZ = llEuler2Rot(new Vector3((LSLInteger)(0), (LSLInteger)(0), (double)(-DIRECTION) * 1.5707963705062866));
rotLocal = rotXYZ * rotLocal;
llSetLocalRot(rotLocal);
// A non-positive TIMER_CLOSE disables auto-closing.
if(TIMER_CLOSE > 0)llSetTimerEvent(TIMER_CLOSE); }
else {
if(is_open == FALSE)return;
// Cancels any pending auto-close so the timer event cannot fire after a manual close.
if(TIMER_CLOSE > 0)llSetTimerEvent((LSLFloat)(0));
is_open = FALSE;
rotLocal = llGetLocalRot();
rotXYZ = llEuler2Rot(new Vector3((LSLInteger)(0), (LSLInteger)(0), (double)(DIRECTION) * 1.5707963705062866));
rotLocal = rotXYZ * rotLocal;
llSetLocalRot(rotLocal);
// Puts the door back at the position saved when it opened.
llSetPos(mypos);
if(SOUND_CLOSE != new LSLString(""))llTriggerSound(SOUND_CLOSE, (LSLFloat)(0.8)); } }
/// <summary>
/// Resetting returns every field to its constructor value, so the door starts as closed.
/// </summary>
public void default_event_on_rez(LSLInteger start_params) { llResetScript(); }
public void default_event_touch_start(LSLInteger total_number) { if(is_open == TRUE) door(DOOR_CLOSE); else door(DOOR_OPEN); }
public void default_event_collision(LSLInteger number) { door(DOOR_OPEN); }
public void default_event_timer() { door(DOOR_CLOSE); } }
}
