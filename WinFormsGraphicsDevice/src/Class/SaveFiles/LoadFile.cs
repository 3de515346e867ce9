/*
 * Turns the version string stamped in a saved file into a call to the versioned reader that
 * understands that file's layout. load first tries its hard-coded switch, where each group of
 * version strings, with and without a trailing ".0", maps to one reader, mostly named after the
 * first version in its group. A version that matches no label falls to a compatibility table
 * stored as JSON in the database config, whose entries can send it to a few recent readers, tried
 * in table order until one finishes without throwing. If neither path loads anything, a toast on
 * the form held in the Main field tells the user the version is not installed. The constructor
 * sets the form reference once, so a LoadFile must be built with the form before load is called.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Database;
using DevComponents.DotNetBar;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        /// <summary>
        /// This is the form passed in by the caller. It is used only as the owner of the "version
        /// not installed" toast.
        /// </summary>
        Main Main;

        /// <summary>
        /// Stores the caller's form and does nothing else: no file is read and no state is reset
        /// until load is called. The argument is not checked here, so a null form is kept as it is.
        /// </summary>
        public LoadFile(Main Main) {
            this.Main = Main;
        }

        /// <summary>
        /// Chooses one reader per file-format version. Many app versions share a reader because the
        /// file format did not change between them. Each version usually appears twice, with and
        /// without a trailing ".0", so either stamp in a file resolves to the same reader. A new
        /// release that keeps the format only needs its strings added to the matching group.
        /// Anything not listed falls to the configurable compatibility table in default.
        /// </summary>
        public void load(String version) {
            switch (version) {

                case "1.0.0":
                    load_1_0_0();
                    break;
                case "1.0.1":
                    load_1_0_1();
                    break;
                case "1.0.2":
                    load_1_0_2();
                    break;
                case "1.0.3":
                    load_1_0_3();
                    break;
                case "1.0.4":
                    load_1_0_4();
                    break;
                case "1.0.5":
                    load_1_0_5();
                    break;
                case "1.0.6":
                    load_1_0_6();
                    break;
                case "1.0.7":
                    load_1_0_7();
                    break;
                case "1.0.8":
                    load_1_0_8();
                    break;
                case "1.0.9":
                    load_1_0_9();
                    break;
                case "1.1.11":
                    load_1_1_11();
                    break;
                case "1.1.12":
                case "1.1.15":
                case "1.1.16":
                case "1.1.16.0":
                case "1.1.17":
                case "1.1.17.0":
                case "1.1.18":
                case "1.1.18.0":
                    // Versions 1.1.13 and 1.1.14 are absent from this group and from every other
                    // label, so files stamped with them go to the default branch.
                    load_1_1_12();
                    // Every group ends in break because C# does not allow control to fall from one
                    // case section into the next.
                    break;
                // load_1_1_19 crosses a minor-version boundary: files from 1.1.19 and 1.1.20
                // through 1.2.6 share one layout. Versions 1.1.21 and up, and 1.2.7 and up, are
                // handled further down or by default.
                case "1.1.19":
                case "1.1.19.0":
                case "1.1.20":
                case "1.1.20.0":
                case "1.2.0":
                case "1.2.0.0":
                case "1.2.1":
                case "1.2.1.0":
                case "1.2.2":
                case "1.2.2.0":
                case "1.2.3":
                case "1.2.3.0":
                case "1.2.4":
                case "1.2.4.0":
                case "1.2.5":
                case "1.2.5.0":
                case "1.2.6":
                case "1.2.6.0":
                    load_1_1_19();
                    break;
                // 1.2.7 through 1.2.9 share load_1_2_7; the next layout change starts at 1.2.10.
                case "1.2.7":
                case "1.2.7.0":
                case "1.2.8":
                case "1.2.8.0":
                case "1.2.9":
                case "1.2.9.0":
                    load_1_2_7();
                    break;
                case "1.2.10":
                case "1.2.10.0":
                case "1.2.11":
                case "1.2.11.0":
                case "1.2.12":
                case "1.2.12.0":
                case "1.2.13":
                case "1.2.13.0":
                case "1.2.14":
                case "1.2.14.0":
                case "1.2.15":
                case "1.2.15.0":
                    load_1_2_10();
                    break;
                // 1.2.16 through 1.2.18 go to load_1_2_16.
                case "1.2.16":
                case "1.2.16.0":
                case "1.2.17":
                case "1.2.17.0":
                case "1.2.18":
                case "1.2.18.0":
                    load_1_2_16();
                    break;
                // The ".0" form is listed before the three-part form here. The order of labels
                // within a group has no effect on matching.
                case "1.2.19.0":
                case "1.2.19":
                case "1.2.20":
                case "1.2.20.0":
                case "1.2.21":
                case "1.2.21.0":
                case "1.2.22":
                case "1.2.22.0":
                case "1.2.23":
                case "1.2.23.0":
                case "1.2.24":
                case "1.2.24.0":
                case "1.2.25":
                case "1.2.25.0":
                case "1.2.26":
                case "1.2.26.0":
                case "1.2.27":
                case "1.2.27.0":
                case "1.2.28":
                case "1.2.28.0":
                case "1.2.29":
                case "1.2.29.0":
                case "1.2.30":
                case "1.2.30.0":
                    load_1_2_19();
                    break;
                // 1.2.31 through 1.2.33 form one group.
                case "1.2.31":
                case "1.2.31.0":
                case "1.2.32":
                case "1.2.32.0":
                case "1.2.33":
                case "1.2.33.0":
                    load_1_2_31();
                    break;
                // 1.2.34 has a reader of its own, with no other version sharing it.
                case "1.2.34":
                case "1.2.34.0":
                    load_1_2_34();
                    break;
                case "1.2.35":
                case "1.2.35.0":
                case "1.2.36":
                case "1.2.36.0":
                case "1.2.37":
                case "1.2.37.0":
                case "1.2.38":
                case "1.2.38.0":
                case "1.2.39":
                case "1.2.39.0":
                case "1.2.40":
                case "1.2.40.0":
                case "1.2.41":
                case "1.2.41.0":
                    load_1_2_35();
                    break;
                // 1.2.42 likewise has a reader used by no other version.
                case "1.2.42":
                case "1.2.42.0":
                    load_1_2_42();
                    break;
                // load_1_2_43 also reads 1.3.0 files, so the 1.3 line starts with the same layout
                // as 1.2.43 and 1.2.44.
                case "1.2.43":
                case "1.2.43.0":
                case "1.2.44":
                case "1.2.44.0":
                case "1.3.0":
                case "1.3.0.0":
                    load_1_2_43();
                    break;
                // 1.3.1 is read alone by load_1_3_1; 1.3.2 to 1.3.4 use the next reader.
                case "1.3.1":
                case "1.3.1.0":
                    load_1_3_1();
                    break;
                case "1.3.2":
                case "1.3.2.0":
                case "1.3.3":
                case "1.3.3.0":
                case "1.3.4":
                case "1.3.4.0":
                    load_1_3_2();
                    break;
                // 1.3.5 through 1.3.16 all share load_1_3_5.
                case "1.3.5":
                case "1.3.5.0":
                case "1.3.6":
                case "1.3.6.0":
                case "1.3.7":
                case "1.3.7.0":
                case "1.3.8":
                case "1.3.8.0":
                case "1.3.9":
                case "1.3.9.0":
                case "1.3.10":
                case "1.3.10.0":
                case "1.3.11":
                case "1.3.11.0":
                case "1.3.12":
                case "1.3.12.0":
                case "1.3.13":
                case "1.3.13.0":
                case "1.3.14":
                case "1.3.14.0":
                case "1.3.15":
                case "1.3.15.0":
                case "1.3.16":
                case "1.3.16.0":
                    load_1_3_5();
                    break;
                // load_1_3_17 is the widest 1.3 group, covering 1.3.17 through 1.3.35.
                case "1.3.17":
                case "1.3.17.0":
                case "1.3.18":
                case "1.3.18.0":
                case "1.3.19":
                case "1.3.19.0":
                case "1.3.20":
                case "1.3.20.0":
                case "1.3.21":
                case "1.3.21.0":
                case "1.3.22":
                case "1.3.22.0":
                case "1.3.23":
                case "1.3.23.0":
                case "1.3.24":
                case "1.3.24.0":
                case "1.3.25":
                case "1.3.25.0":
                case "1.3.26":
                case "1.3.26.0":
                case "1.3.27":
                case "1.3.27.0":
                case "1.3.28":
                case "1.3.28.0":
                case "1.3.29":
                case "1.3.29.0":
                case "1.3.30":
                case "1.3.30.0":
                case "1.3.31":
                case "1.3.31.0":
                case "1.3.32":
                case "1.3.32.0":
                case "1.3.33":
                case "1.3.33.0":
                case "1.3.34":
                case "1.3.34.0":
                case "1.3.35":
                case "1.3.35.0":
                    load_1_3_17();
                    break;
                // 1.3.36 through 1.3.40 use load_1_3_36, and 1.3.41 has its own reader below.
                case "1.3.36":
                case "1.3.36.0":
                case "1.3.37":
                case "1.3.37.0":
                case "1.3.38":
                case "1.3.38.0":
                case "1.3.39":
                case "1.3.39.0":
                case "1.3.40":
                case "1.3.40.0":
                    load_1_3_36();
                    break;
                case "1.3.41":
                case "1.3.41.0":
                    load_1_3_41();
                    break;
                // 1.3.42 through 1.3.47 share load_1_3_42.
                case "1.3.42":
                case "1.3.42.0":
                case "1.3.43":
                case "1.3.43.0":
                case "1.3.44":
                case "1.3.44.0":
                case "1.3.45":
                case "1.3.45.0":
                case "1.3.46":
                case "1.3.46.0":
                case "1.3.47":
                case "1.3.47.0":
                    load_1_3_42();
                    break;
                // load_1_3_48 is reached from this case and from each of the separate 1.3.49 to
                // 1.3.54 cases that follow.
                case "1.3.48":
                case "1.3.48.0":
                    load_1_3_48();
                    break;
                // Versions 1.3.49 through 1.3.54 each have their own case but all call
                // load_1_3_48. They behave the same as a single grouped case, so they can be
                // merged or split without any effect.
                case "1.3.49":
                case "1.3.49.0":
                    load_1_3_48();
                    break;
                case "1.3.50":
                case "1.3.50.0":
                    load_1_3_48();
                    break;
                case "1.3.51":
                case "1.3.51.0":
                    load_1_3_48();
                    break;
                case "1.3.52":
                case "1.3.52.0":
                    load_1_3_48();
                    break;
                case "1.3.53":
                case "1.3.53.0":
                    load_1_3_48();
                    break;
                case "1.3.54":
                case "1.3.54.0":
                    load_1_3_48();
                    break;
                case "1.3.55":
                case "1.3.55.0":
                    // A 1.3.55 file already holds the map and structures, which load_1_3_56 reads.
                    load_1_3_56();
                    break;
                case "1.3.56":
                case "1.3.56.0":
                    load_1_3_56();
                    break;
                // Versions 1.3.57 through 1.4.2 all share load_1_3_56, even though each has its
                // own case here.
                case "1.3.57":
                case "1.3.57.0":
                    load_1_3_56();
                    break;
                case "1.3.58":
                case "1.3.58.0":
                    load_1_3_56();
                    break;
                case "1.3.59":
                case "1.3.59.0":
                    load_1_3_56();
                    break;
                case "1.3.60":
                case "1.3.60.0":
                    load_1_3_56();
                    break;
                case "1.3.61":
                case "1.3.61.0":
                    load_1_3_56();
                    break;
                case "1.3.62":
                case "1.3.62.0":
                    load_1_3_56();
                    break;
                case "1.3.63":
                case "1.3.63.0":
                    load_1_3_56();
                    break;
                // The 1.4.0 to 1.4.2 files are read with the same reader as 1.3.55 onward, so the
                // minor-version change did not alter the layout.
                case "1.4.0":
                case "1.4.0.0":
                case "1.4.1":
                case "1.4.1.0":
                case "1.4.2":
                case "1.4.2.0":
                    load_1_3_56();
                    break;
                // From 1.4.3 the 1.4 line has its own readers: load_1_4_3 covers 1.4.3 through
                // 1.4.7.
                case "1.4.3":
                case "1.4.3.0":
                case "1.4.4":
                case "1.4.4.0":
                case "1.4.5":
                case "1.4.5.0":
                case "1.4.6":
                case "1.4.6.0":
                case "1.4.7":
                case "1.4.7.0":
                    load_1_4_3();
                    break;
                // 1.4.8 through 1.4.12 go to load_1_4_8; 1.4.13 alone follows.
                case "1.4.8":
                case "1.4.8.0":
                case "1.4.9":
                case "1.4.9.0":
                case "1.4.10":
                case "1.4.10.0":
                case "1.4.11":
                case "1.4.11.0":
                case "1.4.12":
                case "1.4.12.0":
                    load_1_4_8();
                    break;
                case "1.4.13":
                case "1.4.13.0":
                    load_1_4_13();
                    break;
                // load_1_4_14 handles 1.4.14 through 1.4.26.
                case "1.4.14":
                case "1.4.14.0":
                case "1.4.15":
                case "1.4.15.0":
                case "1.4.16":
                case "1.4.16.0":
                case "1.4.17":
                case "1.4.17.0":
                case "1.4.18":
                case "1.4.18.0":
                case "1.4.19":
                case "1.4.19.0":
                case "1.4.20":
                case "1.4.20.0":
                case "1.4.21":
                case "1.4.21.0":
                case "1.4.22":
                case "1.4.22.0":
                case "1.4.23":
                case "1.4.23.0":
                case "1.4.24":
                case "1.4.24.0":
                case "1.4.25":
                case "1.4.25.0":
                case "1.4.26":
                case "1.4.26.0":
                    load_1_4_14();
                    break;
                // 1.4.27 and 1.4.28 share load_1_4_27.
                case "1.4.27":
                case "1.4.27.0":
                case "1.4.28":
                case "1.4.28.0":
                    load_1_4_27();
                    break;
                // load_1_4_29 covers 1.4.29 through 1.4.48, the longest run of the 1.4 line.
                case "1.4.29":
                case "1.4.29.0":
                case "1.4.30":
                case "1.4.30.0":
                case "1.4.31":
                case "1.4.31.0":
                case "1.4.32":
                case "1.4.32.0":
                case "1.4.33":
                case "1.4.33.0":
                case "1.4.34":
                case "1.4.34.0":
                case "1.4.35":
                case "1.4.35.0":
                case "1.4.36":
                case "1.4.36.0":
                case "1.4.37":
                case "1.4.37.0":
                case "1.4.38":
                case "1.4.38.0":
                case "1.4.39":
                case "1.4.39.0":
                case "1.4.40":
                case "1.4.40.0":
                case "1.4.41":
                case "1.4.41.0":
                case "1.4.42":
                case "1.4.42.0":
                case "1.4.43":
                case "1.4.43.0":
                case "1.4.44":
                case "1.4.44.0":
                case "1.4.45":
                case "1.4.45.0":
                case "1.4.46":
                case "1.4.46.0":
                case "1.4.47":
                case "1.4.47.0":
                case "1.4.48":
                case "1.4.48.0":
                    load_1_4_29();
                    break;
                // 1.4.49 is read alone by load_1_4_49.
                case "1.4.49":
                case "1.4.49.0":
                    load_1_4_49();
                    break;
                // 1.4.50 to 1.4.52 use load_1_4_50, then 1.4.53 to 1.4.55 use load_1_4_53.
                case "1.4.50":
                case "1.4.50.0":
                case "1.4.51":
                case "1.4.51.0":
                case "1.4.52":
                case "1.4.52.0":
                    load_1_4_50();
                    break;
                case "1.4.53":
                case "1.4.53.0":
                case "1.4.54":
                case "1.4.54.0":
                case "1.4.55":
                case "1.4.55.0":
                    load_1_4_53();
                    break;
                // 1.4.56 through 1.4.59 share load_1_4_56, the last 1.4 reader.
                case "1.4.56":
                case "1.4.56.0":
                case "1.4.57":
                case "1.4.57.0":
                case "1.4.58":
                case "1.4.58.0":
                case "1.4.59":
                case "1.4.59.0":
                    load_1_4_56();
                    break;
                // load_1_5_00 serves 1.5.0 through 1.5.33; its name carries "00" rather than "0".
                case "1.5.0":
                case "1.5.0.0":
                case "1.5.1":
                case "1.5.1.0":
                case "1.5.2":
                case "1.5.2.0":
                case "1.5.3":
                case "1.5.3.0":
                case "1.5.4":
                case "1.5.4.0":
                case "1.5.5":
                case "1.5.5.0":
                case "1.5.6":
                case "1.5.6.0":
                case "1.5.7":
                case "1.5.7.0":
                case "1.5.8":
                case "1.5.8.0":
                case "1.5.9":
                case "1.5.9.0":
                case "1.5.10":
                case "1.5.10.0":
                case "1.5.11":
                case "1.5.11.0":
                case "1.5.12":
                case "1.5.12.0":
                case "1.5.13":
                case "1.5.13.0":
                case "1.5.14":
                case "1.5.14.0":
                case "1.5.15":
                case "1.5.15.0":
                case "1.5.16":
                case "1.5.16.0":
                case "1.5.17":
                case "1.5.17.0":
                case "1.5.18":
                case "1.5.18.0":
                case "1.5.19":
                case "1.5.19.0":
                case "1.5.20":
                case "1.5.20.0":
                case "1.5.21":
                case "1.5.21.0":
                case "1.5.22":
                case "1.5.22.0":
                case "1.5.23":
                case "1.5.23.0":
                case "1.5.24":
                case "1.5.24.0":
                case "1.5.25":
                case "1.5.25.0":
                case "1.5.26":
                case "1.5.26.0":
                case "1.5.27":
                case "1.5.27.0":
                case "1.5.28":
                case "1.5.28.0":
                case "1.5.29":
                case "1.5.29.0":
                case "1.5.30":
                case "1.5.30.0":
                case "1.5.31":
                case "1.5.31.0":
                case "1.5.32":
                case "1.5.32.0":
                case "1.5.33":
                case "1.5.33.0":
                    load_1_5_00();
                    break;
                // 1.5.34 and 1.5.35 share load_1_5_34, and 1.5.36 has its own reader.
                case "1.5.34":
                case "1.5.34.0":
                case "1.5.35":
                case "1.5.35.0":
                    load_1_5_34();
                    break;
                case "1.5.36":
                case "1.5.36.0":
                    load_1_5_36();
                    break;
                // 1.5.37 through 1.5.40 use load_1_5_37.
                case "1.5.37":
                case "1.5.37.0":
                case "1.5.38":
                case "1.5.38.0":
                case "1.5.39":
                case "1.5.39.0":
                case "1.5.40":
                case "1.5.40.0":
                    load_1_5_37();
                    break;
                // load_1_5_41 is the oldest reader that the compatibility table in default can
                // also select.
                case "1.5.41":
                case "1.5.41.0":
                case "1.5.42":
                case "1.5.42.0":
                case "1.5.43":
                case "1.5.43.0":
                case "1.5.44":
                case "1.5.44.0":
                case "1.5.45":
                case "1.5.45.0":
                case "1.5.46":
                case "1.5.46.0":
                case "1.5.47":
                case "1.5.47.0":
                case "1.5.48":
                case "1.5.48.0":
                case "1.5.49":
                case "1.5.49.0":
                case "1.5.50":
                case "1.5.50.0":
                    load_1_5_41();
                    break;
                // 1.5.51 through 1.5.54 use load_1_5_51, another reader the compatibility table
                // can name.
                case "1.5.51":
                case "1.5.51.0":
                case "1.5.52":
                case "1.5.52.0":
                case "1.5.53":
                case "1.5.53.0":
                case "1.5.54":
                case "1.5.54.0":
                    load_1_5_51();
                    break;
                // 1.5.55 has a reader of its own, which the table can also select.
                case "1.5.55":
                case "1.5.55.0":
                    load_1_5_55();
                    break;
                // 1.5.56 through 1.5.66 share load_1_5_56.
                case "1.5.56":
                case "1.5.56.0":
                case "1.5.57":
                case "1.5.57.0":
                case "1.5.58":
                case "1.5.58.0":
                case "1.5.59":
                case "1.5.59.0":
                case "1.5.60":
                case "1.5.60.0":
                case "1.5.61":
                case "1.5.61.0":
                case "1.5.62":
                case "1.5.62.0":
                case "1.5.63":
                case "1.5.63.0":
                case "1.5.64":
                case "1.5.64.0":
                case "1.5.65":
                case "1.5.65.0":
                case "1.5.66":
                case "1.5.66.0":
                    load_1_5_56();
                    break;
                // 1.5.67 through 1.5.73 share load_1_5_67.
                case "1.5.67":
                case "1.5.67.0":
                case "1.5.68":
                case "1.5.68.0":
                case "1.5.69":
                case "1.5.69.0":
                case "1.5.70":
                case "1.5.70.0":
                case "1.5.71":
                case "1.5.71.0":
                case "1.5.72":
                case "1.5.72.0":
                case "1.5.73":
                case "1.5.73.0":
                    load_1_5_67();
                    break;
                // A null version is routed to the newest reader here, so a file that carries no
                // version is treated as the latest format rather than shown as not installed. A
                // null never reaches the default branch.
                case null:
                case "1.5.74":
                case "1.5.74.0":
                case "1.5.75":
                case "1.5.75.0":
                case "1.5.76":
                case "1.5.76.0":
                case "1.5.77":
                case "1.5.77.0":
                case "1.5.78":
                case "1.5.78.0":
                case "1.5.79":
                case "1.5.79.0":
                case "1.5.80":
                case "1.5.80.0":
                case "1.5.81":
                case "1.5.81.0":
                case "1.5.82":
                case "1.5.82.0":
                case "1.5.83":
                case "1.5.83.0":
                case "1.5.84":
                case "1.5.84.0":
                case "1.5.85":
                case "1.5.85.0":
                case "1.5.86":
                case "1.5.86.0":
                case "1.5.87":
                case "1.5.87.0":
                case "1.5.88":
                case "1.5.88.0":
                case "1.5.89":
                case "1.5.89.0":
                case "1.5.90":
                case "1.5.90.0":
                case "1.5.91":
                case "1.5.91.0":
                case "1.5.92":
                case "1.5.92.0":
                case "1.5.93":
                case "1.5.93.0":
                case "1.5.94":
                case "1.5.94.0":
                case "1.5.95":
                case "1.5.95.0":
                case "1.5.96":
                case "1.5.96.0":
                case "1.6.0":
                case "1.6.0.0":
                case "1.6.1":
                case "1.6.1.0":
                case "1.6.2":
                case "1.6.2.0":
                case "1.6.3":
                case "1.6.3.0":
                case "1.6.4":
                case "1.6.4.0":
                case "1.6.5":
                case "1.6.5.0":
                case "1.6.6":
                case "1.6.6.0":
                case "1.6.7":
                case "1.6.7.0":
                case "1.6.8":
                case "1.6.8.0":
                case "1.6.9":
                case "1.6.9.0":
                case "1.6.10":
                case "1.6.10.0":
                case "1.6.11":
                case "1.6.11.0":
                case "1.6.12":
                case "1.6.12.0":
                case "1.6.13":
                case "1.6.13.0":
                case "1.6.14":
                case "1.6.14.0":
                case "1.6.14.1":
                case "1.6.15":
                case "1.6.15.0":
                case "1.6.16":
                case "1.6.16.0":
                case "1.6.16.1":
                case "1.6.17":
                case "1.6.17.0":
                case "1.6.17.1":
                case "1.6.18":
                case "1.6.18.0":
                case "1.6.19":
                case "1.6.19.0":
                case "1.6.19.1":
                case "1.6.20":
                case "1.6.20.0":
                case "1.7.0":
                case "1.7.0.0":
                case "1.7.1.0":
                case "1.7.1":
                case "1.7.2":
                case "1.7.2.0":
                case "1.7.2.1":
                case "1.7.2.2":
                case "1.7.3":
                case "1.7.3.0":
                case "1.7.4":
                case "1.7.4.0":
                case "1.7.5":
                case "1.7.5.0":
                case "1.7.6":
                case "1.7.6.0":
                case "1.7.7":
                case "1.7.7.0":
                case "1.7.8":
                case "1.7.8.0":
                case "1.7.9":
                case "1.7.9.0":
                case "1.8.0":
                case "1.8.0.0":
                case "1.8.1":
                case "1.8.1.0":
                case "1.8.2":
                case "1.8.2.0":
                case "1.8.3":
                case "1.8.3.0":
                case "1.8.4":
                case "1.8.4.0":
                case "1.8.5":
                case "1.8.5.0":
                case "1.8.6":
                case "1.8.6.0":
                    load_1_5_74();
                    break;
                // A version missing from every label, including a later release that the switch
                // does not know yet, can still load if the database config maps it to a reader.
                default:
                    // Reached only when no hard-coded label matches. The table is read from the
                    // stored config named "compatibilityVersion"; if that entry is absent, control
                    // falls straight through to the toast and nothing is loaded.
                    if (Database.DatabaseExtraction.getAllJson().FirstOrDefault(x => x.configName == "compatibilityVersion") != null)
                    {
                        // getAllJson() is called a second time here. First() cannot fail only
                        // because the check above found the same entry, so both calls must keep
                        // returning the same set.
                        var j = JsonConvert.DeserializeObject<dynamic>(Database.DatabaseExtraction.getAllJson().First(x => x.configName == "compatibilityVersion").stringValue);
                        // If stringValue is not valid JSON, the DeserializeObject call above
                        // throws before this point. No try block covers it, so the exception
                        // leaves load and no toast is shown.
                        List<dynamic> local = new List<dynamic>();

                        // The config JSON must have a "local" array. Each element needs a string
                        // "version" naming a reader and a "compatible" array of version strings
                        // that reader accepts. If "local" is missing or is not an array, the cast
                        // throws outside the try block below.
                        local = ((JArray)j.local).ToObject<List<dynamic>>();

                        // Entries are tried in array order, so when several list the same version
                        // the first whose reader succeeds wins. An empty "local" array skips the
                        // loop and goes straight to the toast.
                        for (int z = 0;z < local.Count; z++) {
                            // j comes from DeserializeObject<dynamic>, so each element here is a
                            // JSON object accessed through runtime binding. The member names
                            // version and compatible must match the keys in the stored JSON
                            // exactly, or they bind to nothing.
                            dynamic compatibility = local[z];
                            // This is the reader to use, not the file's own version. For example,
                            // an entry with version "1.5.74" and compatible ["1.9.0"] makes a
                            // 1.9.0 file load through load_1_5_74.
                            var lib_version = ((string)compatibility.version);
                            // An entry without a usable "compatible" array makes this line throw.
                            // The line sits outside the try below, so one malformed entry stops
                            // the whole fallback and the exception leaves load, even when a later
                            // entry would have matched.
                            var lib_compatible = (((JArray)compatibility.compatible).ToObject<List<string>>());

                            if (lib_compatible.Any(x => x == version))
                            {
                                // An exception thrown by the chosen reader is swallowed here and
                                // the loop continues with the next entry. Several entries may list
                                // the same version, and each is tried in table order until one
                                // loads without throwing.
                                try
                                {
                                    // Only these six reader names can be targeted from the
                                    // compatibility table. An entry whose "version" names any
                                    // other reader matches no case, so the loop moves on to the
                                    // next entry and may end at the toast.
                                    switch (lib_version)
                                    {
                                        // A missing "version" key gives a null lib_version, which
                                        // matches none of these cases, so that entry is skipped
                                        // like an unknown reader name.
                                        case "1.5.41":
                                            // Any state this reader changed before throwing is not
                                            // undone by the catch. The next matching entry's
                                            // reader then runs on top of it.
                                            load_1_5_41();
                                            // return rather than break is needed: break would only
                                            // leave this inner switch, the loop would go on to try
                                            // later entries, and the toast would still be shown
                                            // after a successful load.
                                            return;
                                        case "1.5.51":
                                            load_1_5_51();
                                            return;
                                        case "1.5.55":
                                            load_1_5_55();
                                            return;
                                        case "1.5.56":
                                            load_1_5_56();
                                            return;
                                        case "1.5.67":
                                            load_1_5_67();
                                            return;
                                        // load_1_5_74 is also the reader behind the null version
                                        // and the newest hard-coded labels, so the table can point
                                        // a future version at the current layout.
                                        case "1.5.74":
                                            load_1_5_74();
                                            return;
                                    }
                                }
                                catch (Exception e)
                                {
                                }
                            }


                        }
                    }
                    // Reached when the version is in no case label, when no compatibility entry
                    // lists it, or when the matching entry names a loader not handled above or its
                    // loader threw. The loop only returns on a successful load, so any failure
                    // ends here rather than leaving the user with no feedback.
                    ToastNotification.Show(Main, "You don't have the version " + version + " installed...", null, 3000, default(eToastGlowColor));
                    // The toast message includes version as it was passed. Since null is caught by
                    // its own case, the text here always names a non-null version string.
                    break;
            }
        }
    }
}
