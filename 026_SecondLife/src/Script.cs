/*
 * Drives a physical vehicle for a seated rider in an LSL script host. Sitting down fires the
 * changed handler. It unseats non-owners while Private is 1; otherwise it sets vehicle parameters,
 * turns physics on, starts a sensor loop and asks for control permissions, which
 * run_time_permissions uses to take controls. Key presses in the control handler set the motors
 * and tell the other linked prims about the wheel state only when it changes. Repeated no_sensor
 * events wind Speed down to idle, and standing up calls Init to park the object and reset the
 * state.
 */
using OpenSim.Region.ScriptEngine.Shared.Api.Runtime;
using LSL_Float   = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat;
using LSL_Integer = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger;
using LSL_Key     = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLString;
using LSL_List    = OpenSim.Region.ScriptEngine.Shared.LSL_Types.list;
using LSL_Rotation= OpenSim.Region.ScriptEngine.Shared.LSL_Types.Quaternion;
using LSL_String  = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLString;
using LSL_Vector  = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3;

namespace SecondLife {
	public class Script:OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass {

		// for field initialization, see constructor
		private LSL_Integer Private;
		private LSL_Vector Sitpos;
		/// <summary>
		/// Sit rotation in degrees; Init turns it into Sitrot, so (0, -20, 0) becomes a pitch of
		/// about -0.349 radians before state_entry hands it to llSitTarget.
		/// </summary>
		private LSL_Vector SitrotV;
		private LSL_Rotation Sitrot;
		private LSL_Integer tt;
		private LSL_String oldagent;
		private LSL_String agent;
		private LSL_Float forward_power;
		private LSL_Float reverse_power;
		private LSL_Float turning_ratio;
		private LSL_Integer turncount;
		/// <summary>
		/// Each plain/New pair holds what was last sent to the linked prims and what the control
		/// handler now wants; a message goes out only when the two differ.
		/// </summary>
		private LSL_String Wheeldir;
		private LSL_String NewWheeldir;
		private LSL_String Wheelrot;
		private LSL_String NewWheelrot;
		private LSL_Integer scount;
		/// <summary>
		/// Forward sets this to 20 and reverse to 10, then no_sensor counts it down, so it is a
		/// decay counter rather than a measured velocity.
		/// </summary>
		private LSL_Integer Speed;
		private LSL_Integer Run;
		private LSL_String sit_message;
		private LSL_String not_owner_message;
		/// <summary>
		/// Last state passed to Sound: 0 stopped, 1 idle loop, 2 running loop.
		/// </summary>
		private LSL_Integer oldsound;

		// global script variables
		public Script() {
			Private = new LSL_Integer(1);
			Sitpos = new LSL_Vector(new LSL_Float(1.3),new LSL_Float(-0.2),new LSL_Float(2.15));
			SitrotV = new LSL_Vector((LSL_Float) new LSL_Integer(0),new LSL_Float(-20.0),(LSL_Float) new LSL_Integer(0));
			Sitrot = new LSL_Rotation(new LSL_Float(0.0),new LSL_Float(0.0),new LSL_Float(0.0),new LSL_Float(0.0));
			tt = new LSL_Integer(0);
			oldagent = new LSL_String("");
			agent = new LSL_String("");
			forward_power = (LSL_Float) new LSL_Integer(12);
			reverse_power = (LSL_Float) (new LSL_Integer(-6));
			turning_ratio = new LSL_Float(2.0);
			turncount = new LSL_Integer(0);
			Wheeldir = new LSL_String("WC");
			NewWheeldir = new LSL_String("WC");
			Wheelrot = new LSL_String("S");
			NewWheelrot = new LSL_String("S");
			scount = new LSL_Integer(0);
			Speed = new LSL_Integer(0);
			Run = new LSL_Integer(0);
			sit_message = new LSL_String("Ride");
			not_owner_message = new LSL_String("You are not the owner of this vehicle, buy a copy for 0$ and have your own to test in this sim. It will not work in other Open Sim Regions.");
			oldsound = new LSL_Integer(0);
		}

		// user-defined functions
		private void setVehicle() {
			llSetVehicleType(2);
			llSetVehicleFloatParam(32, new LSL_Float(0.2));
			llSetVehicleFloatParam(28, new LSL_Float(0.8));
			llSetVehicleFloatParam(33, new LSL_Float(0.1));
			llSetVehicleFloatParam(29, new LSL_Float(0.1));
			llSetVehicleFloatParam(30, new LSL_Float(1.0));
			llSetVehicleFloatParam(31, new LSL_Float(0.1));
			llSetVehicleFloatParam(34, new LSL_Float(0.1));
			llSetVehicleFloatParam(35, new LSL_Float(0.1));
			llSetVehicleVectorParam(16, new LSL_Vector(new LSL_Float(10.0),new LSL_Float(2.0),new LSL_Float(1000.0)));
			llSetVehicleVectorParam(17, new LSL_Vector(new LSL_Float(0.1),new LSL_Float(0.1),new LSL_Float(0.1)));
			llSetVehicleFloatParam(36, new LSL_Float(0.5));
			llSetVehicleFloatParam(37, new LSL_Float(0.5));
		}

		/// <summary>
		/// With physics off, this sets the height to the ground under the object plus 0.52 and
		/// keeps only the yaw of its rotation. It then clears the vehicle type and tells the other
		/// prims to show stopped, centred wheels, and it runs again on every unseat.
		/// </summary>
		private void Init() {
			Sound(new LSL_Integer(0));
			llSetStatus(STATUS_PHYSICS, FALSE);
			LSL_Vector p=llGetPos();
			LSL_Float z=llGround(new LSL_Vector((LSL_Float) new LSL_Integer(0),(LSL_Float) new LSL_Integer(0),(LSL_Float) new LSL_Integer(0)))+new LSL_Float(0.52);
			LSL_Vector rot=llRot2Euler(llGetRot());
			LSL_Rotation dr=llEuler2Rot(new LSL_Vector((LSL_Float) new LSL_Integer(0),(LSL_Float) new LSL_Integer(0),(LSL_Float) rot.z));
			llSetPos(new LSL_Vector((LSL_Float) p.x,(LSL_Float) p.y,z));
			llSetRot(dr);
			Sitrot = llEuler2Rot((float)(0.0174532924)*SitrotV);
			llSetVehicleType(0);
			llMessageLinked(-2, new LSL_Integer(0), new LSL_String("S"), NULL_KEY);
			llMessageLinked(-2, new LSL_Integer(0), new LSL_String("WC"), NULL_KEY);
			Wheeldir = new LSL_String("WC");
			NewWheeldir = new LSL_String("WC");
			Wheelrot = new LSL_String("S");
			NewWheelrot = new LSL_String("S");
			Run = new LSL_Integer(0);
		}

		private void SetMaterial() {
			llSetPrimitiveParams(new LSL_List(((
				object) new LSL_Integer(2)),((
				object) new LSL_Integer(2))));
			llMessageLinked(-2, new LSL_Integer(0), new LSL_String("SetMat"), NULL_KEY);
		}

		/// <summary>
		/// Acts only on a change of state, so repeated calls with the same value do not restart the
		/// loop.
		/// </summary>
		private void Sound(LSL_Integer n) {
			if(n!=oldsound) {
				oldsound=n;
				if(n==new LSL_Integer(2)) {
					llLoopSound(new LSL_String("RUNNING"),(LSL_Float) new LSL_Integer(1));
				} else if(n==new LSL_Integer(1)) {
					llLoopSound(new LSL_String("IDLE"),(LSL_Float) new LSL_Integer(1));
				} else {
					llStopSound();
				}
			}
		}

		// event handler states
		public void default_event_state_entry() {
			Init();
			llSetSitText(sit_message);
			llSitTarget(Sitpos,Sitrot);
			llStopSound();
		}

		public void default_event_on_rez(LSL_Integer rn) {
			llResetScript();
		}

		public void default_event_changed(LSL_Integer change) {
			if((change&CHANGED_LINK)==CHANGED_LINK) {
				agent=llAvatarOnSitTarget();
				if(agent!=NULL_KEY) {
					// Both comparisons give 1 or 0, so the bitwise & works as a logical and: only
					// non-owners are unseated, and only while Private is 1.
					if((agent!=llGetOwner())&(Private==new LSL_Integer(1))) {
						llSay(0,not_owner_message);
						llUnSit(agent);
					} else {
						oldagent=agent;
						setVehicle();
						SetMaterial();
						llSleep(new LSL_Float(0.4));
						llSetStatus(STATUS_PHYSICS, TRUE);
						llSleep(new LSL_Float(0.1));
						Run=new LSL_Integer(1);
						// Passive scan over 1 m and a half-pi arc; no_sensor re-arms it while Run
						// is 1, so it serves as a repeating tick for the speed decay.
						llSensor(new LSL_String("Non-Entity"), NULL_KEY, PASSIVE, new LSL_Float(1.0), (float)1.57079637);
						llRequestPermissions(agent, PERMISSION_TAKE_CONTROLS|PERMISSION_TRIGGER_ANIMATION);
						Sound(new LSL_Integer(1));
					}
				} else {
					// An empty sit target means the rider left; Run set to 0 stops no_sensor from
					// re-arming the sensor.
					Init();
					llSleep(new LSL_Float(0.4));
					llReleaseControls();
					llMessageLinked(-2, new LSL_Integer(0), new LSL_String("S"), NULL_KEY);
					Run=new LSL_Integer(0);
					llStopSound();
				}
			}
		}

		public void default_event_touch_start(LSL_Integer tn) {
		}

		public void default_event_run_time_permissions(LSL_Integer perm) {
			if((bool) perm) {
				// Any non-zero grant takes the controls, accepting them and not passing them on.
				llTakeControls(831, TRUE, FALSE);
			}
		}

		public void default_event_control(LSL_String id, LSL_Integer level, LSL_Integer edge) {
			LSL_Integer Vdir=new LSL_Integer(1);
			LSL_Vector pos=new LSL_Vector(new LSL_Float(0.0),new LSL_Float(0.0),new LSL_Float(0.0));
			LSL_Vector VelV=llGetVel();
			LSL_Float VelLin=llVecMag(VelV);
			// The forward and reverse checks run in order, so if both bits are held, reverse wins
			// with the reverse motor, Vdir -1 and Speed 10.
			if((level&new LSL_Integer(1))!=new LSL_Integer(0)) {
				llSetVehicleVectorParam(16, new LSL_Vector(new LSL_Float(10.0),new LSL_Float(2.0),new LSL_Float(1000.0)));
				llSetVehicleVectorParam(18, new LSL_Vector(forward_power,(LSL_Float) new LSL_Integer(0),(LSL_Float) new LSL_Integer(0)));
				Vdir=new LSL_Integer(1);
				NewWheelrot=new LSL_String("F");
				Speed=new LSL_Integer(20);
			}
			if((level&new LSL_Integer(2))!=new LSL_Integer(0)) {
				llSetVehicleVectorParam(16, new LSL_Vector(new LSL_Float(10.0),new LSL_Float(2.0),new LSL_Float(1000.0)));
				llSetVehicleVectorParam(18, new LSL_Vector(reverse_power,(LSL_Float) new LSL_Integer(0),(LSL_Float) new LSL_Integer(0)));
				Vdir= -(new LSL_Integer(1));
				NewWheelrot=new LSL_String("R");
				Speed=new LSL_Integer(10);
			}
			if((level&new LSL_Integer(520))!=new LSL_Integer(0)) {
				// Turn strength grows with speed: at 4 m/s and turning_ratio 2 this branch gives
				// -2 going forward and +2 in reverse, because Vdir flips the sign.
				pos.z=((LSL_Float) pos.z)-((VelLin/turning_ratio)*((int) Vdir));
				NewWheeldir=new LSL_String("WR");
				turncount=new LSL_Integer(10);
			}
			if((level&new LSL_Integer(260))!=new LSL_Integer(0)) {
				pos.z=((LSL_Float) pos.z)+((VelLin/turning_ratio)*((int) Vdir));
				NewWheeldir=new LSL_String("WL");
				turncount=new LSL_Integer(10);
			}
			llSetVehicleVectorParam(19, pos);
			// A turn resets turncount to 10 and the same event lowers it to 9. After the keys are
			// released, eight more control events bring it to 1, which centres the wheels once.
			if(turncount>new LSL_Integer(0)) {
				turncount--;
			}
			if(turncount==new LSL_Integer(1)) {
				NewWheeldir=new LSL_String("WC");
			}
			if(Wheeldir!=NewWheeldir) {
				Wheeldir=NewWheeldir;
				llMessageLinked(-2, new LSL_Integer(0), Wheeldir, NULL_KEY);
			}
			if(Wheelrot!=NewWheelrot) {
				Wheelrot=NewWheelrot;
				llMessageLinked(-2, new LSL_Integer(0), Wheelrot, NULL_KEY);

			}
		}

		public void default_event_no_sensor() {
			// Speed drops by one every 1001 no_sensor events, since the first 1000 only raise
			// scount.
			if(scount<new LSL_Integer(1000)) {
				scount++;
			} else {
				scount=new LSL_Integer(0);
				if(Speed>new LSL_Integer(0)) Speed--;
				if(Speed>new LSL_Integer(2)) Sound(new LSL_Integer(2));
				// At Speed 1 the motor is zeroed and the idle sound resumes. Wheelrot is set to S
				// while NewWheelrot still holds F or R, so the next control event sends that
				// string again.
				if(Speed==new LSL_Integer(1)) {
					llSetVehicleVectorParam(16, new LSL_Vector(new LSL_Float(1.0),new LSL_Float(2.0),new LSL_Float(1000.0)));
					llSetVehicleVectorParam(18, new LSL_Vector((LSL_Float) new LSL_Integer(0),(LSL_Float) new LSL_Integer(0),(LSL_Float) new LSL_Integer(0)));
					llMessageLinked(-2, new LSL_Integer(0), new LSL_String("S"), NULL_KEY);
					Sound(new LSL_Integer(1));
					Wheelrot=new LSL_String("S");
				}
			}
			if(Run==new LSL_Integer(1)) llSensor(new LSL_String("Non-Entity"), NULL_KEY, PASSIVE, new LSL_Float(1.0), (float)1.57079637);
		}

	}
}
