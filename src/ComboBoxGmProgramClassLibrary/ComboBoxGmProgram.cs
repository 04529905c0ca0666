/*
 * Fills a combo box with the 128 General MIDI programs in program order, each item pairing a
 * numbered display text with its GmProgram value. The constructor adds all items and then selects
 * the first, so a new box already has a selection. The Selected getters expose the selected value,
 * text and bare name. ItemObjectGmProgram hands the GmProgram to its base class and reads it back
 * by casting m_Tag. It derives the bare name by cutting the text after its first hyphen.
 */
using System;
using System.Windows.Forms;
using MidiOutClassLibrary;

namespace ComboBoxGmProgramClassLibrary
{
    public class ComboBoxGmProgram: ComboBox
    {
        public ComboBoxGmProgram()
        {
            // Items go in program order, so the item at index i carries display number i + 1. This
            // first one, at index 0, is the one SelectedIndex = 0 picks.
            Items.Add(new ItemObjectGmProgram("1 - Acoustic Grand Piano"     , GmProgram.AcousticGrandPiano     ));
            Items.Add(new ItemObjectGmProgram("2 - Bright Acoustic Piano"    , GmProgram.BrightAcousticPiano    ));
            Items.Add(new ItemObjectGmProgram("3 - Electric Grand Piano"     , GmProgram.ElectricGrandPiano     ));
            // This text holds a second hyphen. GmProgramName cuts at the first one, the one after
            // the number: IndexOf gives 2, and the name starts at 4, giving "Honkey-tonk Piano"
            // with its own hyphen kept.
            Items.Add(new ItemObjectGmProgram("4 - Honkey-tonk Piano"        , GmProgram.HonkyTonkPiano         ));
            Items.Add(new ItemObjectGmProgram("5 - Electric Piano 1"         , GmProgram.ElectricPiano1         ));
            Items.Add(new ItemObjectGmProgram("6 - Electric Piano 2"         , GmProgram.ElectricPiano2         ));
            Items.Add(new ItemObjectGmProgram("7 - Harpsichord"              , GmProgram.Harpsichord            ));
            Items.Add(new ItemObjectGmProgram("8 - Clavinet"                 , GmProgram.Clavinet               ));
            Items.Add(new ItemObjectGmProgram("9 - Clelesta"                 , GmProgram.Celesta                ));
            Items.Add(new ItemObjectGmProgram("10 - Glockensipel"            , GmProgram.Glockenspiel           ));
            Items.Add(new ItemObjectGmProgram("11 - Music Box"               , GmProgram.MusicBox               ));
            Items.Add(new ItemObjectGmProgram("12 - Vibraphone"              , GmProgram.Vibraphone             ));
            Items.Add(new ItemObjectGmProgram("13 - Marimba"                 , GmProgram.Marimba                ));
            Items.Add(new ItemObjectGmProgram("14 - Xylophone"               , GmProgram.Xylophone              ));
            Items.Add(new ItemObjectGmProgram("15 - Tubular Bells"           , GmProgram.TubularBells           ));
            Items.Add(new ItemObjectGmProgram("16 - Dulcimer"                , GmProgram.Dulcimer               ));
            // The index stays one less than the shown number all through the list. Here "17 -
            // Drawbar Organ" sits at index 16, so code that picks a program through SelectedIndex
            // must subtract one from the display number.
            Items.Add(new ItemObjectGmProgram("17 - Drawbar Organ"           , GmProgram.DrawbarOrgan           ));
            Items.Add(new ItemObjectGmProgram("18 - Percussive Organ"        , GmProgram.PercussiveOrgan        ));
            Items.Add(new ItemObjectGmProgram("19 - Rock Organ"              , GmProgram.RockOrgan              ));
            Items.Add(new ItemObjectGmProgram("20 - Church Organ"            , GmProgram.ChurchOrgan            ));
            Items.Add(new ItemObjectGmProgram("21 - Reed Organ"              , GmProgram.ReedOrgan              ));
            Items.Add(new ItemObjectGmProgram("22 - Accordion"               , GmProgram.Accordion              ));
            Items.Add(new ItemObjectGmProgram("23 - Harmonica"               , GmProgram.Harmonica              ));
            Items.Add(new ItemObjectGmProgram("24 - Tango Accordion"         , GmProgram.TangoAccordion         ));
            // GmProgramName keeps the parenthesized part and its inner spaces. For this text
            // IndexOf('-') is 3 and the name starts at 5, giving "Acoustic Guitar ( Nylon )".
            Items.Add(new ItemObjectGmProgram("25 - Acoustic Guitar ( Nylon )", GmProgram.AcousticGuitarNylon   ));
            Items.Add(new ItemObjectGmProgram("26 - Acoustic Guitar ( Steel )", GmProgram.AcousticGuitarSteel   ));
            Items.Add(new ItemObjectGmProgram("27 - Electric Guitar ( Jazz )", GmProgram.ElectricGuitarJazz     ));
            Items.Add(new ItemObjectGmProgram("28 - Electric Guitar ( Clean )", GmProgram.ElectricGuitarClean    ));
            Items.Add(new ItemObjectGmProgram("29 - Electric Guitar ( Muted )", GmProgram.ElectricGuitarMuted    ));
            Items.Add(new ItemObjectGmProgram("30 - Overdrive Guitar"        , GmProgram.OverdrivenGuitar       ));
            Items.Add(new ItemObjectGmProgram("31 - Distortion Guitar"       , GmProgram.DistortionGuitar       ));
            Items.Add(new ItemObjectGmProgram("32 - Guitar Harmonics"        , GmProgram.GuitarHarmonics        ));
            Items.Add(new ItemObjectGmProgram("33 - Acoustic Bass"           , GmProgram.AcousticBass           ));
            Items.Add(new ItemObjectGmProgram("34 - Electric Bass ( Finger )", GmProgram.ElectricBassFinger     ));
            Items.Add(new ItemObjectGmProgram("35 - Electric Bass ( Pick )", GmProgram.ElectricBassPick       ));
            Items.Add(new ItemObjectGmProgram("36 - Fretless Bass"           , GmProgram.FretlessBass           ));
            Items.Add(new ItemObjectGmProgram("37 - Slap Bass 1"             , GmProgram.SlapBass1              ));
            Items.Add(new ItemObjectGmProgram("38 - Slap Bass 2"             , GmProgram.SlapBass2              ));
            Items.Add(new ItemObjectGmProgram("39 - Synth Bass 1"            , GmProgram.SynthBass1             ));
            Items.Add(new ItemObjectGmProgram("40 - Synth Bass 2"            , GmProgram.SynthBass2             ));
            // Violin, shown as 41, is at index 40. This is a mid-list check on the
            // number-minus-one rule.
            Items.Add(new ItemObjectGmProgram("41 - Violin"                  , GmProgram.Violin                 ));
            Items.Add(new ItemObjectGmProgram("42 - Viola"                   , GmProgram.Viola                  ));
            Items.Add(new ItemObjectGmProgram("43 - Cello"                   , GmProgram.Cello                  ));
            Items.Add(new ItemObjectGmProgram("44 - Contrabass"              , GmProgram.Contrabass             ));
            Items.Add(new ItemObjectGmProgram("45 - Tremolo Strings"         , GmProgram.TremoloStrings         ));
            Items.Add(new ItemObjectGmProgram("46 - Pizzicato Strings"       , GmProgram.PizzicatoStrings       ));
            Items.Add(new ItemObjectGmProgram("47 - Orchestra Harp"          , GmProgram.OrchestralHarp         ));
            Items.Add(new ItemObjectGmProgram("48 - Timpani"                 , GmProgram.Timpani                ));
            Items.Add(new ItemObjectGmProgram("49 - String Emsamble 1"       , GmProgram.StringEnsemble1        ));
            Items.Add(new ItemObjectGmProgram("50 - String Emsamble 2"       , GmProgram.StringEnsemble2        ));
            Items.Add(new ItemObjectGmProgram("51 - Synth String 1"          , GmProgram.SynthStrings1          ));
            Items.Add(new ItemObjectGmProgram("52 - Synth String 2"          , GmProgram.SynthStrings2          ));
            Items.Add(new ItemObjectGmProgram("53 - Choir Aahs"              , GmProgram.ChoirAahs              ));
            Items.Add(new ItemObjectGmProgram("54 - Voice Oohs"              , GmProgram.VoiceOohs              ));
            Items.Add(new ItemObjectGmProgram("55 - Synth Voice"             , GmProgram.SynthVoice             ));
            Items.Add(new ItemObjectGmProgram("56 - Orchestra Hit"           , GmProgram.OrchestraHit           ));
            Items.Add(new ItemObjectGmProgram("57 - Trumpet"                 , GmProgram.Trumpet                ));
            Items.Add(new ItemObjectGmProgram("58 - Trombone"                , GmProgram.Trombone               ));
            Items.Add(new ItemObjectGmProgram("59 - Tuba"                    , GmProgram.Tuba                   ));
            Items.Add(new ItemObjectGmProgram("60 - Muted Trumpet"           , GmProgram.MutedTrumpet           ));
            Items.Add(new ItemObjectGmProgram("61 - French Horn"             , GmProgram.FrenchHorn             ));
            Items.Add(new ItemObjectGmProgram("62 - Brass Section"           , GmProgram.BrassSection           ));
            Items.Add(new ItemObjectGmProgram("63 - Synth Brass 1"           , GmProgram.SynthBrass1            ));
            Items.Add(new ItemObjectGmProgram("64 - Synth Brass 2"           , GmProgram.SynthBrass2            ));
            Items.Add(new ItemObjectGmProgram("65 - Soprano Sax"             , GmProgram.SopranoSax             ));
            Items.Add(new ItemObjectGmProgram("66 - Alto Sax"                , GmProgram.AltoSax                ));
            Items.Add(new ItemObjectGmProgram("67 - Tenor Sax"               , GmProgram.TenorSax               ));
            Items.Add(new ItemObjectGmProgram("68 - Baritone Sax"            , GmProgram.BaritoneSax            ));
            Items.Add(new ItemObjectGmProgram("69 - Oboe"                    , GmProgram.Oboe                   ));
            Items.Add(new ItemObjectGmProgram("70 - English Horn"            , GmProgram.EnglishHorn            ));
            Items.Add(new ItemObjectGmProgram("71 - Bossoon"                 , GmProgram.Bassoon                ));
            Items.Add(new ItemObjectGmProgram("72 - Clarinet"                , GmProgram.Clarinet               ));
            Items.Add(new ItemObjectGmProgram("73 - Piccolo"                 , GmProgram.Piccolo                ));
            Items.Add(new ItemObjectGmProgram("74 - Flute"                   , GmProgram.Flute                  ));
            Items.Add(new ItemObjectGmProgram("75 - Recorder"                , GmProgram.Recorder               ));
            Items.Add(new ItemObjectGmProgram("76 - Pan Flute"               , GmProgram.PanFlute               ));
            Items.Add(new ItemObjectGmProgram("77 - Blown Bottle"            , GmProgram.BlownBottle            ));
            Items.Add(new ItemObjectGmProgram("78 - Shakuhachi"              , GmProgram.Shakuhachi             ));
            Items.Add(new ItemObjectGmProgram("79 - Whistle"                 , GmProgram.Whistle                ));
            Items.Add(new ItemObjectGmProgram("80 - Ocarina"                 , GmProgram.Ocarina                ));
            // From here to 104 the texts carry a parenthesized subname. It stays in
            // GmProgramName's result, since only the part up to and including the first hyphen and
            // the space after it is cut.
            Items.Add(new ItemObjectGmProgram("81 - Lead 1 ( square )"       , GmProgram.Lead1Square            ));
            Items.Add(new ItemObjectGmProgram("82 - Lead 2 ( Sawtooth )"     , GmProgram.Lead2Sawtooth          ));
            Items.Add(new ItemObjectGmProgram("83 - Lead 3 ( Calliope )"     , GmProgram.Lead3Calliope          ));
            Items.Add(new ItemObjectGmProgram("84 - Lead 4 ( Chiff )"        , GmProgram.Lead4Chiff             ));
            Items.Add(new ItemObjectGmProgram("85 - Lead 5 ( Charang )"      , GmProgram.Lead5Charang           ));
            Items.Add(new ItemObjectGmProgram("86 - Lead 6 ( Voice )"        , GmProgram.Lead6Voice             ));
            Items.Add(new ItemObjectGmProgram("87 - Lead 7 ( Fifths )"       , GmProgram.Lead7Fifths            ));
            Items.Add(new ItemObjectGmProgram("88 - Lead 8 ( Bass+Lead )"    , GmProgram.Lead8BassAndLead       ));
            Items.Add(new ItemObjectGmProgram("89 - Pad 1 ( New age )"       , GmProgram.Pad1NewAge             ));
            Items.Add(new ItemObjectGmProgram("90 - Pad 2 ( Warm )"          , GmProgram.Pad2Warm               ));
            Items.Add(new ItemObjectGmProgram("91 - Pad 3 ( Polysynth )"     , GmProgram.Pad3Polysynth          ));
            Items.Add(new ItemObjectGmProgram("92 - Pad 4 ( Choir )"         , GmProgram.Pad4Choir              ));
            Items.Add(new ItemObjectGmProgram("93 - Pad 5 ( Bowed )"         , GmProgram.Pad5Bowed              ));
            Items.Add(new ItemObjectGmProgram("94 - Pad 6 ( Metallic )"      , GmProgram.Pad6Metallic           ));
            Items.Add(new ItemObjectGmProgram("95 - Pad 7 ( Halo )"          , GmProgram.Pad7Halo               ));
            Items.Add(new ItemObjectGmProgram("96 - Pad 8 ( Sweep )"         , GmProgram.Pad8Sweep              ));
            Items.Add(new ItemObjectGmProgram("97 - Fx 1 ( Rain )"           , GmProgram.Fx1Rain                ));
            Items.Add(new ItemObjectGmProgram("98 - Fx 2 ( Soundtrack )"     , GmProgram.Fx2Soundtrack          ));
            Items.Add(new ItemObjectGmProgram("99 - Fx 3 ( Crystal )"        , GmProgram.Fx3Crystal             ));
            // From 100 on the number has three digits, so the first hyphen is at index 4 and the
            // name starts at 6, giving "Fx 4 ( Atmosphere )". The fixed +2 in GmProgramName works
            // for any digit count.
            Items.Add(new ItemObjectGmProgram("100 - Fx 4 ( Atmosphere )"    , GmProgram.Fx4Atmosphere          ));
            Items.Add(new ItemObjectGmProgram("101 - Fx 5 ( Brightness )"    , GmProgram.Fx5Brightness          ));
            Items.Add(new ItemObjectGmProgram("102 - Fx 6 ( Goblins )"       , GmProgram.Fx6Goblins             ));
            Items.Add(new ItemObjectGmProgram("103 - Fx 7 ( Echoes )"        , GmProgram.Fx7Echoes              ));
            // "Sci-Fi" adds a later hyphen. IndexOf still finds the one at index 4, so the name is
            // "Fx 8 ( Sci-Fi )".
            Items.Add(new ItemObjectGmProgram("104 - Fx 8 ( Sci-Fi )"        , GmProgram.Fx8SciFi               ));
            Items.Add(new ItemObjectGmProgram("105 - Sitar"                  , GmProgram.Sitar                  ));
            Items.Add(new ItemObjectGmProgram("106 - Banjo"                  , GmProgram.Banjo                  ));
            Items.Add(new ItemObjectGmProgram("107 - Shamisen"               , GmProgram.Shamisen               ));
            Items.Add(new ItemObjectGmProgram("108 - Koto"                   , GmProgram.Koto                   ));
            Items.Add(new ItemObjectGmProgram("109 - Kalimba"                , GmProgram.Kalimba                ));
            Items.Add(new ItemObjectGmProgram("110 - Bag Pipe"               , GmProgram.BagPipe                ));
            Items.Add(new ItemObjectGmProgram("111 - Fiddle"                 , GmProgram.Fiddle                 ));
            Items.Add(new ItemObjectGmProgram("112 - Shanai"                 , GmProgram.Shanai                 ));
            Items.Add(new ItemObjectGmProgram("113 - Tinkle Bell"            , GmProgram.TinkleBell             ));
            Items.Add(new ItemObjectGmProgram("114 - Agogo"                  , GmProgram.Agogo                  ));
            Items.Add(new ItemObjectGmProgram("115 - Steel Drums"            , GmProgram.SteelDrums             ));
            Items.Add(new ItemObjectGmProgram("116 - Woodblock"              , GmProgram.Woodblock              ));
            Items.Add(new ItemObjectGmProgram("117 - Taiko Drum"             , GmProgram.TaikoDrum              ));
            Items.Add(new ItemObjectGmProgram("118 - Melodic Tom"            , GmProgram.MelodicTom             ));
            Items.Add(new ItemObjectGmProgram("119 - Synth Drum"             , GmProgram.SynthDrum              ));
            Items.Add(new ItemObjectGmProgram("120 - Reverse Cymbal"         , GmProgram.ReverseCymbal          ));
            Items.Add(new ItemObjectGmProgram("121 - Guitar Fret Noise"      , GmProgram.GuitarFretNoise        ));
            Items.Add(new ItemObjectGmProgram("122 - Breath Noise"           , GmProgram.BreathNoise            ));
            Items.Add(new ItemObjectGmProgram("123 - Seashore"               , GmProgram.Seashore               ));
            Items.Add(new ItemObjectGmProgram("124 - Bbird Tweet"            , GmProgram.BirdTweet              ));
            Items.Add(new ItemObjectGmProgram("125 - Telephone Ring"         , GmProgram.TelephoneRing          ));
            Items.Add(new ItemObjectGmProgram("126 - Helicopter"             , GmProgram.Helicopter             ));
            Items.Add(new ItemObjectGmProgram("127 - Applause"               , GmProgram.Applause               ));
            // The last of the 128 items, at index 127.
            Items.Add(new ItemObjectGmProgram("128 - Gunshot"                , GmProgram.Gunshot                ));

            // Selecting index 0 makes SelectedItem non-null from construction on, and the Selected
            // getters below depend on that. The SelectedIndexChanged this raises happens inside
            // the constructor, so handlers attached afterwards do not see it.
            SelectedIndex = 0;
        }
        /// <summary>
        /// A plain cast of SelectedItem. It returns null when SelectedIndex is -1, and throws
        /// InvalidCastException if an item of another type was put into Items.
        /// </summary>
        public ItemObjectGmProgram SelectedGmProgramItem
        {
            get { return (ItemObjectGmProgram)SelectedItem; }
        }
        public GmProgram SelectedGmProgram
        {
            // Dereferences the cast item, so with no selection this throws NullReferenceException
            // rather than returning a default value.
            get { return ((ItemObjectGmProgram)SelectedItem).GmProgram; }
        }
        public string SelectedGmProgramText
        {
            // Like SelectedGmProgram, this throws NullReferenceException when nothing is selected.
            get { return ((ItemObjectGmProgram)SelectedItem).Text; }
        }
        public string SelectedGmProgramName
        {
            // Returns the text after the first hyphen and its following space, and throws
            // NullReferenceException when nothing is selected.
            get { return ((ItemObjectGmProgram)SelectedItem).GmProgramName; }
        }
    }
    /// <summary>
    /// A combo box item that carries a GmProgram and can split its display text into number and
    /// name.
    /// </summary>
    public class ItemObjectGmProgram: ItemObjectClassLibrary.ItemObject
    {
        /// <summary>
        /// The GmProgram getter below casts m_Tag straight to GmProgram, so it relies on the tag
        /// holding the enum value given here.
        /// </summary>
        public ItemObjectGmProgram(string strText, GmProgram gmProgram) :
            base(strText, gmProgram)
        {
        }
        public GmProgram GmProgram
        {
            // The unboxing cast succeeds only when m_Tag holds a GmProgram, and otherwise throws
            // InvalidCastException.
            get { return (GmProgram)m_Tag; }
        }
        public string GmProgramName
        {
            // The +2 skips the hyphen and the single space after it. A text with no hyphen gives
            // IndexOf -1, so Substring(1) drops only the first character. A hyphen as the last
            // character puts the start past the end and throws ArgumentOutOfRangeException, and a
            // hyphen second from the end yields an empty string.
            get { return Text.Substring(Text.IndexOf('-') + 2); }
        }
    }
}
