/*
 * Starts a particle effect on the object when the script enters its default state, by passing one
 * flat list of alternating rule keys and values to the particle system.
 */
using System;
using OpenSim.Region.ScriptEngine.Shared;
using static OpenSim.Region.ScriptEngine.Shared.LSL_Types;



namespace SecondLife
{
public class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass
{


public Script()
{
}

        public void default_event_state_entry()
{
// Entries are read as key-value pairs, so adding or removing a single item shifts every later
// pair.
base.llParticleSystem(new list( new object[] { 0, 273, 9, 8, 10, (LSLFloat)0.000000, 11, (LSLFloat)0.100000, 17, (LSLFloat)0.000000, 18, (LSLFloat)0.000000, 16, (LSLFloat)0.000000, 15, (LSLInteger)5, 13, (LSLFloat)1.000000, 7, (LSLFloat)1.000000, 5, new Vector3(1,1,1), 1, new Vector3(1,0.200000,0.200000), 3, new Vector3(1,0,0), 2, (LSLFloat)1.000000, 4, (LSLFloat)0.000000 }));
}
}
}
