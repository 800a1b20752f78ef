/*
 * Turns the prim into a seat. On start it sets an optional sit text and a sit target, and on rez
 * it resets so that setup runs again. When a link change leaves an avatar on the sit target, it
 * asks that avatar for animation and camera permissions. The permission handler then swaps the
 * default sit pose for the first animation in inventory and sets a follow camera. When the seat
 * empties, the stored animation name is used to stop that pose and is then cleared.
 */
namespace SecondLife {
	using LSLString = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLString;
	using LSLInteger = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger;
	using LSLFloat = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat;
	using Vector3 = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3;
	using list = OpenSim.Region.ScriptEngine.Shared.LSL_Types.list;
	using OpenSim.Region.ScriptEngine.Shared.ScriptBase;
	public class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass {
	LSLString HOVERTEXT = new LSLString("");
	LSLString SIT_TEXT = new LSLString("");
	/// <summary>
	/// Sit target offset from the prim centre, here 0.1 m up the z axis.
	/// </summary>
	Vector3 POSITION = new Vector3(new LSLFloat(0.000000),new LSLFloat(0.000000),new LSLFloat(0.100000));
	list rgb = new list(new object[]{});
	LSLString animation = new LSLString("");
	LSLInteger listener = new LSLInteger(0);
	public void default_event_state_entry(){
		// Sit text is set only when non-empty, so an empty value leaves the default label.
		if((bool)(base.llStringLength((string)SIT_TEXT) > new LSLInteger(0)))
			base.llSetSitText((string)SIT_TEXT);
		base.llSitTarget(POSITION, OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass.ZERO_ROTATION);
	}

	public void default_event_on_rez(LSLInteger r){
		base.llResetScript();
	}

	public void default_event_changed(LSLInteger change){
		if((bool)(change & CHANGED_LINK)) {
			// A link change fires both when an avatar sits and when it stands; checking who is on
			// the sit target tells the two apart.
			if((bool)(base.llAvatarOnSitTarget() != NULL_KEY)) {
				base.llRequestPermissions((string)base.llAvatarOnSitTarget(), PERMISSION_TRIGGER_ANIMATION | PERMISSION_CONTROL_CAMERA);
			} else {
				LSLInteger perms = base.llGetPermissions();
				// Stopping needs both the animation permission still held and a name recorded by
				// the permission handler.
				if((bool)(perms & PERMISSION_TRIGGER_ANIMATION) & (bool)(base.llStringLength((string)animation) > new LSLInteger(0)))
					base.llStopAnimation((string)animation);
				animation = new LSLString("");
			}
		}
	}

	public void default_event_run_time_permissions(LSLInteger perm){
		if((bool)(perm & PERMISSION_TRIGGER_ANIMATION)) {
			// Stops the built-in sit pose before the inventory animation starts.
			base.llStopAnimation((string)new LSLString("sit"));
			// The name is kept so the stand branch can later stop this same animation.
			animation = base.llGetInventoryName(INVENTORY_ANIMATION, (int)new LSLInteger(0));
			base.llStartAnimation((string)animation);
		}
		if((bool)(perm & PERMISSION_CONTROL_CAMERA)) {
			base.llClearCameraParams();
			// Follow camera with a 15° behindness angle, 1 m distance and 10° pitch, with neither
			// position nor focus locked.
			base.llSetCameraParams(new list(new object[]{CAMERA_ACTIVE, new LSLInteger(1),CAMERA_BEHINDNESS_ANGLE, new LSLFloat(15.000000),CAMERA_DISTANCE, new LSLFloat(1.000000),CAMERA_PITCH, new LSLFloat(10.000000),CAMERA_POSITION_LAG, new LSLFloat(0.050000),CAMERA_POSITION_LOCKED, OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass.FALSE,CAMERA_POSITION_THRESHOLD, new LSLFloat(0.000000),CAMERA_FOCUS_LAG, new LSLFloat(10.000000),CAMERA_FOCUS_LOCKED, OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass.FALSE,CAMERA_FOCUS_THRESHOLD, new LSLFloat(0.000000),CAMERA_POSITION, new Vector3(new LSLFloat(-2.000000).value,new LSLFloat(0.000000).value,new LSLFloat(-3.000000).value)}));
		}
	}
}
}
