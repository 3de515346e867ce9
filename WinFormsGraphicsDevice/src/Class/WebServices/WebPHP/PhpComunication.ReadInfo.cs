/*
 * Chooses which version-specific loader reads the design held in MainPHP, based on the format
 * version string stored in its general information. readInfo first tries a fixed table of release
 * strings, and each group hands MainPHP to one load method. A listed release never consults
 * anything else. Any other string falls to a lookup in the stored "compatibilityVersion"
 * configuration record, whose "online" list can map unlisted releases onto one of six loaders from
 * the 1.5 series. The method returns nothing and reports no outcome, so a caller cannot tell from
 * readInfo alone whether any loader ran.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WinFormsGraphicsDevice.Class.Database;
using static OpitLogin;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        /// <summary>
        /// Picks the loader for the format version the design was saved with and runs it on
        /// MainPHP. Every version string is matched literally, so each release needs its own case
        /// here, written both as "x.y.z" and as "x.y.z.0". A release with no case only loads when
        /// the online table lists it.
        /// </summary>
        public void readInfo()
        {
            // Must not be null: a switch on a null string falls through to the default branch. The
            // lookup there then throws at blastVersion.Equals, but only once an entry is checked
            // against it.
            string blastVersion = MainPHP.blastGeneralInformation.version;

            // Case order has no effect on the result, because each string maps to one loader.
            // Listing the same string in two groups is a compile error in C#, so moving a release
            // to another loader means deleting its labels from the old group as well.
            switch (blastVersion)
            {
                // Releases are grouped by the loader that reads their layout. Adding a release
                // that keeps the previous layout only needs its two strings added to the matching
                // group. A release that changes the layout needs a new loader and a new group.
                case "1.1.9":
                // Releases 1.1.9 and 1.1.10 share load_1_1_10, so the 1.1.9 layout is read by the
                // loader named after the later of the two releases.
                case "1.1.9.0":
                case "1.1.10":
                case "1.1.10.0":
                    load_1_1_10(MainPHP);
                    break;
                case "1.1.11.0":
                    load_1_1_11(MainPHP);
                    break;
                // In the same way, 1.1.12, 1.1.13 and 1.1.14 appear here only in four-part form.
                // Both forms are listed from 1.1.15 on, so a three-part "1.1.13" falls to the
                // default branch while "1.1.15" is caught here.
                case "1.1.12.0":
                case "1.1.13.0":
                case "1.1.14.0":
                case "1.1.15":
                case "1.1.15.0":
                case "1.1.16":
                case "1.1.16.0":
                case "1.1.17":
                case "1.1.17.0":
                case "1.1.18":
                case "1.1.18.0":
                    load_1_1_12(MainPHP);
                    break;
                // This group crosses from 1.1.x into 1.2.x, because 1.2.0 through 1.2.6 keep the
                // 1.1.19 layout. A new minor number does not by itself call for a new loader here.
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
                    load_1_1_19(MainPHP);
                    break;
                case "1.2.7":
                case "1.2.7.0":
                case "1.2.8":
                case "1.2.8.0":
                case "1.2.9":
                case "1.2.9.0":
                    load_1_2_7(MainPHP);
                    break;
                // Version parts are compared as text, not as numbers, so "1.2.1" and "1.2.10" are
                // unrelated strings and neither matches the other as a prefix. Every release
                // number must be spelled out in full, in both forms.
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
                    load_1_2_10(MainPHP);
                    break;
                // This group has fifteen releases, 1.2.16 through 1.2.30, written as thirty
                // strings, and all of them read through load_1_2_16.
                case "1.2.16":
                case "1.2.16.0":
                case "1.2.17":
                case "1.2.17.0":
                case "1.2.18":
                case "1.2.18.0":
                case "1.2.19":
                case "1.2.19.0":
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
                    load_1_2_16(MainPHP);
                    break;
                case "1.2.31":
                case "1.2.31.0":
                case "1.2.32":
                case "1.2.32.0":
                case "1.2.33":
                case "1.2.33.0":
                    load_1_2_31(MainPHP);
                    break;
                // Release 1.2.34 has a loader of its own, and 1.2.35 moves on to load_1_2_35. The
                // 1.2.34 layout is therefore read for that one release only.
                case "1.2.34":
                case "1.2.34.0":
                    load_1_2_34(MainPHP);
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
                    load_1_2_35(MainPHP);
                    break;
                case "1.2.40":
                case "1.2.40.0":
                case "1.2.41":
                case "1.2.41.0":
                    load_1_2_40(MainPHP);
                    break;
                case "1.2.42":
                case "1.2.42.0":
                    load_1_2_42(MainPHP);
                    break;
                case "1.2.43":
                case "1.2.43.0":
                case "1.2.44":
                case "1.2.44.0":
                    load_1_2_43(MainPHP);
                    break;
                // The 1.3 series opens with two single-release loaders, one for 1.3.0 and one for
                // 1.3.1, before 1.3.2 through 1.3.4 share load_1_3_2.
                case "1.3.0":
                case "1.3.0.0":
                    load_1_3_0(MainPHP);
                    break;
                case "1.3.1":
                case "1.3.1.0":
                    load_1_3_1(MainPHP);
                    break;
                case "1.3.2":
                case "1.3.2.0":
                case "1.3.3":
                case "1.3.3.0":
                case "1.3.4":
                case "1.3.4.0":
                    load_1_3_2(MainPHP);
                    break;
                case "1.3.5":
                case "1.3.5.0":
                case "1.3.6":
                case "1.3.6.0":
                case "1.3.7":
                case "1.3.7.0":
                case "1.3.8":
                // The blank lines here only separate runs of releases. These cases fall through
                // with the groups below them, so 1.3.5 through 1.3.16 all run load_1_3_5.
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
                    load_1_3_5(MainPHP);
                    break;
                // Release 1.3.17 sits between the load_1_3_5 and load_1_3_18 groups with a loader
                // of its own. Its neighbours 1.3.16 and 1.3.18 are therefore read by two other
                // loaders.
                case "1.3.17":
                case "1.3.17.0":
                    load_1_3_17(MainPHP);
                    break;
                case "1.3.18":
                case "1.3.18.0":
                case "1.3.19":
                // The blank-line runs from 1.3.18 to 1.3.35 all fall through to load_1_3_18.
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
                    load_1_3_18(MainPHP);
                    break;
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
                    load_1_3_36(MainPHP);
                    break;
                case "1.3.41":
                case "1.3.41.0":
                    load_1_3_41(MainPHP);
                    break;
                // As with the earlier blank-line runs, no statement sits between these labels.
                // Releases 1.3.42 through 1.3.47 fall through together and all run load_1_3_42.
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
                    load_1_3_42(MainPHP);
                    break;
                // Releases 1.3.48 to 1.3.54 each end in their own break. To move any one of them
                // to a new loader, only that release's two-label case needs changing.
                case "1.3.48":
                case "1.3.48.0":
                    load_1_3_48(MainPHP);
                    break;
                // Each release from 1.3.49 to 1.3.54 calls load_1_3_48 separately. They behave the
                // same as one combined group.
                case "1.3.49":
                case "1.3.49.0":
                    load_1_3_48(MainPHP);
                    break;
                case "1.3.50":
                case "1.3.50.0":
                    load_1_3_48(MainPHP);
                    break;
                case "1.3.51":
                case "1.3.51.0":
                    load_1_3_48(MainPHP);
                    break;
                case "1.3.52":
                case "1.3.52.0":
                    load_1_3_48(MainPHP);
                    break;
                case "1.3.53":
                case "1.3.53.0":
                    load_1_3_48(MainPHP);
                    break;
                case "1.3.54":
                case "1.3.54.0":
                    load_1_3_48(MainPHP);
                    break;
                case "1.3.55":
                case "1.3.55.0":
                    load_1_3_55(MainPHP);
                    break;
                // load_1_3_56 reads every release from 1.3.56 through 1.4.7, across the 1.3 to 1.4
                // boundary. It is reached through nine separate cases.
                case "1.3.56":
                case "1.3.56.0":
                    load_1_3_56(MainPHP);
                    break;
                // Each release from 1.3.57 to 1.3.63, plus 1.4.0 to 1.4.7, still reads through
                // load_1_3_56.
                case "1.3.57":
                case "1.3.57.0":
                    load_1_3_56(MainPHP);
                    break;
                case "1.3.58":
                case "1.3.58.0":
                    load_1_3_56(MainPHP);
                    break;
                case "1.3.59":
                case "1.3.59.0":
                    load_1_3_56(MainPHP);
                    break;
                case "1.3.60":
                case "1.3.60.0":
                    load_1_3_56(MainPHP);
                    break;
                case "1.3.61":
                case "1.3.61.0":
                    load_1_3_56(MainPHP);
                    break;
                case "1.3.62":
                case "1.3.62.0":
                    load_1_3_56(MainPHP);
                    break;
                case "1.3.63":
                case "1.3.63.0":
                    load_1_3_56(MainPHP);
                    break;
                // Here 1.4.0 to 1.4.7 share one case, while each 1.3 release above has its own.
                // Both arrangements run the same loader.
                case "1.4.0":
                case "1.4.0.0":
                case "1.4.1":
                case "1.4.1.0":
                case "1.4.2":
                case "1.4.2.0":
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
                    load_1_3_56(MainPHP);
                    break;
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
                    load_1_4_8(MainPHP);
                    break;
                case "1.4.13":
                case "1.4.13.0":
                    load_1_4_13(MainPHP);
                    break;
                // 1.4.14 through 1.4.26 reuse load_1_4_13, the same loader as 1.4.13.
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
                    load_1_4_13(MainPHP);
                    break;
                // Only 1.4.27 and 1.4.28 use load_1_4_27. The next release, 1.4.29, starts a group
                // of twelve releases under load_1_4_29.
                case "1.4.27":
                case "1.4.27.0":
                case "1.4.28":
                case "1.4.28.0":
                    load_1_4_27(MainPHP);
                    break;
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
                    load_1_4_29(MainPHP);
                    break;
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
                case "1.4.49":
                case "1.4.49.0":
                case "1.4.50":
                case "1.4.50.0":
                case "1.4.51":
                case "1.4.51.0":
                case "1.4.52":
                case "1.4.52.0":
                case "1.4.53":
                case "1.4.53.0":
                case "1.4.54":
                case "1.4.54.0":
                case "1.4.55":
                case "1.4.55.0":
                case "1.4.56":
                case "1.4.56.0":
                case "1.4.57":
                case "1.4.57.0":
                case "1.4.58":
                case "1.4.58.0":
                case "1.4.59":
                // The 1.4.41 layout carries on through every 1.5 release up to 1.5.30. So
                // load_1_4_41 reads both the 1.4.41–1.4.59 run and 1.5.0–1.5.30.
                case "1.4.59.0":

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
                    load_1_4_41(MainPHP);
                    break;
                // load_1_5_31, load_1_5_34, load_1_5_36 and load_1_5_37 run only from the cases in
                // this outer switch. The online switch below has no case for them, so an unlisted
                // release cannot be pointed at any of them through the table.
                case "1.5.31":
                case "1.5.31.0":
                case "1.5.32":
                case "1.5.32.0":
                case "1.5.33":
                case "1.5.33.0":
                    load_1_5_31(MainPHP);
                    break;
                case "1.5.34":
                case "1.5.34.0":
                case "1.5.35":
                case "1.5.35.0":
                    load_1_5_34(MainPHP);
                    break;
                case "1.5.36":
                case "1.5.36.0":
                    load_1_5_36(MainPHP);
                    break;
                case "1.5.37":
                case "1.5.37.0":
                case "1.5.38":
                case "1.5.38.0":
                case "1.5.39":
                case "1.5.39.0":
                case "1.5.40":
                case "1.5.40.0":
                    load_1_5_37(MainPHP);
                    break;
                // load_1_5_41 is the oldest loader that the online table in the default branch can
                // reach. Every loader before it is tied to the literal strings in this switch.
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
                    load_1_5_41(MainPHP);
                    break;
                case "1.5.51":
                case "1.5.51.0":
                case "1.5.52":
                case "1.5.52.0":
                case "1.5.53":
                case "1.5.53.0":
                case "1.5.54":
                case "1.5.54.0":
                case "1.5.55":
                case "1.5.55.0":
                    load_1_5_51(MainPHP);
                    break;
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
                    load_1_5_56(MainPHP);
                    break;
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
                    load_1_5_67(MainPHP);
                    break;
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
                    load_1_5_74(MainPHP);
                    break;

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
                // 1.6.20 leads straight into 1.7.0, and 1.7.9 into 1.8.0, inside the same
                // fall-through run. Designs from 1.6, 1.7 and 1.8, up to 1.8.6, are therefore all
                // read by one loader.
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

                    // load_1_5_79 is the newest loader in this switch. It covers 1.5.79 through
                    // 1.8.6, across the blank-line runs above. A design saved by a newer release
                    // reaches a loader only through the online table.
                    load_1_5_79(MainPHP);
                    // After any listed case, readInfo does nothing more. A listed version
                    // therefore never consults the online table, even when that table names a
                    // different loader for it.
                    break;
                // The default branch is the only path in readInfo that queries
                // DatabaseExtraction.getAllJson. A listed version finishes without reading stored
                // configuration at all.
                default:
                    // A version that no case above names is resolved through the "online" table of
                    // the stored "compatibilityVersion" record. If that record is absent, nothing
                    // is loaded and readInfo returns with MainPHP untouched. The caller gets no sign of this.
                    if (DatabaseExtraction.getAllJson().Where(a1 => a1.configName == "compatibilityVersion").FirstOrDefault() != null)
                    {
                        // The stored record is read a second time through getAllJson. The earlier
                        // FirstOrDefault only proves the record exists. This First call relies on
                        // that check, and it throws if no matching row exists any more.
                        var compatibilityRecord = JsonConvert.DeserializeObject<dynamic>(DatabaseExtraction.getAllJson().Where(a1 => a1.configName == "compatibilityVersion").First().stringValue);
                        // The list is typed as dynamic, so each entry's fields are looked up by
                        // string key at run time. A misspelled key in the stored JSON shows up
                        // only when that entry is reached, not at compile time.
                        var onlineEntries = new List<dynamic>();
                        // The payload must be an object with an "online" array. If that key is
                        // missing or holds something other than an array, the cast throws, and
                        // nothing here catches it.
                        onlineEntries = (List<dynamic>)((JArray)compatibilityRecord["online"]).ToObject(typeof(List<dynamic>));

                        // Entries are tried in the order the online list stores them.
                        for (int i = 0; i < onlineEntries.Count; i++)
                        {
                            // blastVersion stays fixed for the whole loop. A later entry is
                            // reached only after each earlier one either failed to match, named a
                            // version with no case below, or had its loader throw.
                            var onlineEntry = onlineEntries[i];
                            // Each entry needs a "version" string and a "compatible" array of
                            // version strings. A null "compatible" field makes the cast below
                            // throw outside the try block, which ends the whole lookup.
                            string version = (string)onlineEntry["version"];

                            // Each item of "compatible" goes through GeneralCleanString.getVersion
                            // before an exact, case-sensitive comparison with blastVersion, but
                            // blastVersion itself is not passed through getVersion. A stored
                            // version matches only if it already equals what getVersion yields for
                            // some item. Any stops at the first hit, so a version listed twice in
                            // one entry changes nothing. The "compatible" array is parsed again
                            // for every entry.
                            if (((List<string>)((JArray)onlineEntry["compatible"]).ToObject(typeof(List<string>))).Any(a => blastVersion.Equals(GeneralCleanString.getVersion(a))))
                            {
                                // The loaders show and end their own failures, so this catch only
                                // drops an exception thrown outside their try; the loop then moves
                                // on and may run a different loader on the same MainPHP.
                                try
                                {
                                    // Only the version names listed below run a loader. An entry
                                    // whose "version" is any other string is passed over, and the
                                    // loop goes on to the next entry.
                                    switch (version)
                                    {
                                        case "1.5.41":
                                            load_1_5_41(MainPHP);
                                            // Each of these returns leaves readInfo as soon as one
                                            // loader finishes. Later entries in the online list
                                            // are never checked after that, so when two entries
                                            // claim the same version, the one listed first wins.
                                            return;

                                        // An entry named "1.5.51" reads the design with the same
                                        // loader that the outer switch uses for 1.5.51 through
                                        // 1.5.55.
                                        case "1.5.51":
                                            load_1_5_51(MainPHP);
                                            return;

                                        // An entry named "1.5.56" gives the layout that the outer
                                        // switch reads for 1.5.56 through 1.5.66.
                                        case "1.5.56":
                                            load_1_5_56(MainPHP);
                                            return;

                                        // An entry named "1.5.67" gives the loader that the outer
                                        // switch uses for 1.5.67 through 1.5.73.
                                        case "1.5.67":
                                            load_1_5_67(MainPHP);
                                            return;

                                        // An entry named "1.5.74" gives the loader that the outer
                                        // switch uses for 1.5.74 through 1.5.78.
                                        case "1.5.74":
                                            load_1_5_74(MainPHP);
                                            return;
                                        // This maps a newer release onto the loader that covers
                                        // 1.5.79 through 1.8.6 above. Example: with blastVersion
                                        // "1.8.7" and an entry whose "version" is "1.5.79" and
                                        // whose "compatible" holds "1.8.7", the loop reaches this
                                        // case, provided getVersion returns "1.8.7" for that item.
                                        // It then runs load_1_5_79 and returns.
                                        case "1.5.79":
                                            load_1_5_79(MainPHP);
                                            return;
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    // This break is reached when no online entry matched or every matching loader
                    // threw. In either case the design is left as far as any failed loader got it.
                    break;
            }
        }
    }
}
