using System;
using System.Collections.Generic;


using SmfClassLibrary;
using System.Collections;

namespace SmfCustomizeClassLibrary
{
    public class MidiMessageCustomizeComparer : System.Collections.IComparer
    {
        public int Compare(Object obj1, Object obj2)
        {
            int nSort = 0;

            try
            {
                MidiMessage tmpMidiMessageA = (MidiMessage)obj1;
                MidiMessage tmpMidiMessageB = (MidiMessage)obj2;

                if (tmpMidiMessageA.Tick < tmpMidiMessageB.Tick)
                {
                    nSort = -1;
                }
                else if (tmpMidiMessageA.Tick > tmpMidiMessageB.Tick)
                {
                    nSort = 1;
                }
                else if ((tmpMidiMessageA is NoteOffMessageCustomize) && (tmpMidiMessageB is SetTempoMessageCustomize))
                {
                    nSort = -1;
                }
                else if ((tmpMidiMessageB is NoteOffMessageCustomize) && (tmpMidiMessageA is SetTempoMessageCustomize))
                {
                    nSort = 1;
                }
                else if (tmpMidiMessageA.TrackNo < tmpMidiMessageB.TrackNo)
                {
                    nSort = -1;
                }
                else if (tmpMidiMessageA.TrackNo > tmpMidiMessageB.TrackNo)
                {
                    nSort = 1;
                }
                else
                {
                    nSort = (int)(tmpMidiMessageA.Order - tmpMidiMessageB.Order);
                }
            }
            catch (Exception)
            {
            }

            return nSort;
        }

        public MidiMessageCustomizeComparer()
        {
        }
    }

}
