/*
 * Parses chord names with Chord and checks the pitch classes each one yields. It also checks that
 * names Chord rejects report failure three ways: through IsChord, the instance Validate and the
 * static Validate.
 */
using System.Linq;
using ChordClassLibrary;
using Xunit;

namespace ArrangePad.Tests
{
    public class ChordTests
    {
        // コードの構成音 (ピッチクラス、根音から)
        static int[] Notes(Chord chord)
        {
            // Index 0 stands for the root itself. A zero interval at any later index means that
            // degree is absent, so the Where keeps a zero only at index 0. Example: a root of 9
            // plus an interval of 7 gives 16 % 12 = 4.
            var intervals = new[] { 0, chord.Second, chord.Third, chord.Fourth, chord.Fifth, chord.Sixth,
                                    chord.Seventh, chord.Ninth, chord.Eleventh, chord.Thirteenth };
            return intervals.Where((n, i) => i == 0 || n != 0).Select(n => (chord.Root + n) % 12).ToArray();
        }

        [Theory]
        [InlineData("C", new[] { 0, 4, 7 })]
        [InlineData("Am7", new[] { 9, 0, 4, 7 })]
        [InlineData("F#m7-5", new[] { 6, 9, 0, 4 })]
        [InlineData("Bb/D", new[] { 10, 2, 5 })]
        [InlineData("Csus4", new[] { 0, 5, 7 })]
        [InlineData("C6(9)", new[] { 0, 4, 7, 9, 2 })]
        [InlineData("G7(b9,13)", new[] { 7, 11, 2, 5, 8, 4 })]
        [InlineData("Ddim7", new[] { 2, 5, 8, 11 })]
        [InlineData("E♭M7", new[] { 3, 7, 10, 2 })]
        public void ChordNamesGiveTheirNotes(string strName, int[] nExpected)
        {
            var chord = new Chord(strName);
            Assert.True(chord.IsChord);
            // Both sides are sorted and the computed notes are deduplicated, so neither the order
            // of the expected notes nor a pitch class reached by two intervals affects the result.
            Assert.Equal(nExpected.OrderBy(n => n), Notes(chord).Distinct().OrderBy(n => n));
        }

        [Theory]
        [InlineData("")]
        [InlineData("H7")]
        [InlineData("Cxyz")]
        [InlineData("C7(10)")]
        [InlineData("C/Q")]
        public void NamesThatAreNotChordsGetTheirError(string strName)
        {
            var chord = new Chord(strName);
            Assert.False(chord.IsChord);
            Assert.Equal(-1, chord.Validate());
            Assert.False(Chord.Validate(strName));
        }
    }
}
