/*
 * Orders MIDI messages for playback: first by absolute tick, then with note-offs ahead of every
 * other kind at the same tick, then by track number, and last by the order number each message got
 * while its track was read. SmfReaderCustomize.Open sorts the merged list of all tracks with it
 * before rebuilding delta times.
 */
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
                MidiMessage midiMessage1 = (MidiMessage)obj1;
                MidiMessage midiMessage2 = (MidiMessage)obj2;

                if (midiMessage1.Tick < midiMessage2.Tick)
                {
                    nSort = -1;
                }
                else if (midiMessage1.Tick > midiMessage2.Tick)
                {
                    nSort = 1;
                }
                else if ((midiMessage1 is NoteOffMessageCustomize) && !(midiMessage2 is NoteOffMessageCustomize))
                {
                    // At equal ticks a note-off sorts first, even across tracks; a note-off on
                    // track 2 at tick 480 comes before a note-on on track 1 at tick 480.
                    nSort = -1;
                }
                else if ((midiMessage2 is NoteOffMessageCustomize) && !(midiMessage1 is NoteOffMessageCustomize))
                {
                    nSort = 1;
                }
                else if (midiMessage1.TrackNo < midiMessage2.TrackNo)
                {
                    nSort = -1;
                }
                else if (midiMessage1.TrackNo > midiMessage2.TrackNo)
                {
                    nSort = 1;
                }
                else
                {
                    nSort = midiMessage1.Order - midiMessage2.Order;
                }
            }
            catch (Exception)
            {
            }

            // If either argument is not a MidiMessage, the cast throws and the empty catch leaves
            // nSort at 0, so the pair compares as equal.
            return nSort;
        }

        public MidiMessageCustomizeComparer()
        {
        }
    }

}
