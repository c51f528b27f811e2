/*
 * Eight sub-item pick modes, Disabled first at 0, StartLoopSequenceWithFirst last at 7.
 */
using System;
public enum AudioPickSubItemMode
{
	Disabled,
	Random,
	RandomNotSameTwice,
	Sequence,
	SequenceWithRandomStart,
	AllSimultaneously,
	TwoSimultaneously,
	StartLoopSequenceWithFirst,
}
