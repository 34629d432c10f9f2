/*
 * Holds static lookup tables of channel frequencies and of tone and code squelch settings, each
 * setting paired with a two-byte hex string. Nothing here runs logic: the tables are public static
 * fields filled by their initializers before first use, and callers read them by index. The arrays
 * and their CTC_T entries are mutable and shared across the whole program, so a change made
 * through one caller is seen by every other. Positions carry meaning, and the tables are not
 * sorted by value, so inserting or moving an entry shifts the meaning of every later index.
 */
namespace wfintegrationFramework.Class
{
    /// <summary>
    /// Declares no instance members, so everything is reached through the type, as TempTable.freqtb
    /// and so on, without constructing it.
    /// </summary>
    public class TempTable
    {
        /// <summary>
        /// Fifty values with repeats, e.g. 462.5625 sits at indices 0, 22 and 41, so a value does
        /// not identify one index and Array.IndexOf returns only the first match, 0. Indices 0–6
        /// and 7–13 step by 0.025 upward from 462.5625 and 467.5625, and 14–21 step by 0.025 from
        /// 462.55. The remaining 28 entries, 22–49, regroup values already present in 0–21.
        /// </summary>
        public static double[] freqtb = new double[] { 462.5625,462.5875,462.6125,462.6375,462.6625,462.6875,462.7125,
467.5625,467.5875,467.6125,467.6375,467.6625,467.6875,467.7125 ,462.55, 462.575,462.6,462.625,462.65,462.675,462.7 ,462.725, 462.5625,462.6125, 462.6625, 462.7125, 462.55, 462.6, 462.65, 462.7, 462.5875 ,462.6375,462.6875 ,467.5625,467.6125,467.6625,467.7125,462.575  ,462.625   ,462.675    ,462.725   ,462.5625, 462.6125 ,462.6625 ,462.7125,462.55  ,462.6  ,462.65  ,462.7  ,462.5875 };

        /// <summary>
        /// Fifteen distinct values: the seven of freqtb[0..6] followed by the eight of
        /// freqtb[14..21], so norepeatfreqtb[i] equals freqtb[i] for i below 7 and freqtb[i+7] for
        /// i from 7 to 14. The 467 values at freqtb[7..13] have no place here. The explicit size 15
        /// must match the initializer count or the code does not compile.
        /// </summary>
        public static  double[] norepeatfreqtb = new double[15] {  462.5625,462.5875, 462.6125, 462.6375,462.6625 ,462.6875 ,462.7125 ,462.55 ,462.575 ,462.6 ,462.625 ,462.65 ,462.675 ,462.7 ,462.725 };


        /// <summary>
        /// Plain holder pairing a display label with an encoded setting; both fields are public and
        /// writable, and both stay null on an instance made without an initializer.
        /// </summary>
        public class CTC_T
        {
            /// <summary>
            /// Label text such as "CTCSS 12 100.0 Hz" or "DCS 1   023"; the spacing inside labels
            /// differs between entries, so any parsing should split on runs of whitespace rather
            /// than fixed columns.
            /// </summary>
            public string name;
            /// <summary>
            /// Two hex bytes as text separated by one space, such as "03 E8". Hex letters are upper
            /// case in the CTCSS rows and lower case in "Off" and the DCS rows, so a plain ==
            /// comparison, which is case-sensitive, treats "2C" and "2c" as different.
            /// </summary>
            public string value;
        }
      /// <summary>
      /// 155 entries: index 0 is "Off" with "ff ff", indices 1–50 are the 50 CTCSS tones and 51–154
      /// the 104 DCS codes, and the declared size must equal the initializer count. Read as a
      /// 16-bit hex number, each CTCSS value is ten times the hertz in its label ("02 9E" = 670 for
      /// 67.0 Hz). Each DCS value is 0x2800 plus the label's three-digit code read as octal (023 =
      /// 19 = 0x13 gives "28 13"). Tones 39–50 and codes 84–104 follow the ascending runs, so the
      /// list is not in frequency or code order.
      /// </summary>
      public  static CTC_T[] ctcstring = new CTC_T[155] {
            new CTC_T (){name="Off",              value="ff ff" },
            new CTC_T (){name="CTCSS 1   67.0 Hz",value="02 9E" },
            new CTC_T (){name="CTCSS 2   71.9 Hz",value="02 CF" },
            new CTC_T (){name="CTCSS 3   74.4 Hz",value="02 E8" },
            new CTC_T (){name="CTCSS 4   77.0 Hz",value="03 02" },
            new CTC_T (){name="CTCSS 5   79.7 Hz",value="03 1D" },
            new CTC_T (){name="CTCSS 6   82.5 Hz",value="03 39" },
            new CTC_T (){name="CTCSS 7   85.4 Hz",value="03 56" },
            new CTC_T (){name="CTCSS 8   88.5 Hz",value="03 75" },
            new CTC_T (){name="CTCSS 9  91.5 Hz", value="03 93" },
            new CTC_T (){name="CTCSS 10  94.8 Hz",value="03 B4" },
            new CTC_T (){name="CTCSS 11  97.4 Hz",value="03 CE" },
            new CTC_T (){name="CTCSS 12 100.0 Hz",value="03 E8" },
            new CTC_T (){name="CTCSS 13 103.5 Hz",value="04 0B" },
            new CTC_T (){name="CTCSS 14 107.2 Hz",value="04 30" },
            new CTC_T (){name="CTCSS 15 110.9 Hz",value="04 55" },
            new CTC_T (){name="CTCSS 16 114.8 Hz",value="04 7C" },
            new CTC_T (){name="CTCSS 17 118.8 Hz",value="04 A4" },
            new CTC_T (){name="CTCSS 18 123.0 Hz",value="04 CE" },
            new CTC_T (){name="CTCSS 19 127.3 Hz",value="04 F9" },
            new CTC_T (){name="CTCSS 20 131.8 Hz",value="05 26" },
            new CTC_T (){name="CTCSS 21 136.5 Hz",value="05 55" },
            new CTC_T (){name="CTCSS 22 141.3 Hz",value="05 85" },
            new CTC_T (){name="CTCSS 23 146.2 Hz",value="05 B6" },
            new CTC_T (){name="CTCSS 24 151.4 Hz",value="05 EA" },
            new CTC_T (){name="CTCSS 25 156.7 Hz",value="06 1F" },
            new CTC_T (){name="CTCSS 26 162.2 Hz",value="06 56" },
            new CTC_T (){name="CTCSS 27 167.9 Hz",value="06 8F" },
            new CTC_T (){name="CTCSS 28 173.8 Hz",value="06 CA" },
            new CTC_T (){name="CTCSS 29 179.9 Hz",value="07 07" },
            new CTC_T (){name="CTCSS 30 186.2 Hz",value="07 46" },
            new CTC_T (){name="CTCSS 31 192.8 Hz",value="07 88" },
            new CTC_T (){name="CTCSS 32 203.5 Hz",value="07 F3" },
            new CTC_T (){name="CTCSS 33 210.7 Hz",value="08 3B" },
            new CTC_T (){name="CTCSS 34 218.1 Hz",value="08 85" },
            new CTC_T (){name="CTCSS 35 225.7 Hz",value="08 D1" },
            new CTC_T (){name="CTCSS 36 233.6 Hz",value="09 20" },
            new CTC_T (){name="CTCSS 37 241.8 Hz",value="09 72" },
            new CTC_T (){name="CTCSS 38 250.3 Hz",value="09 C7" },
            new CTC_T (){name="CTCSS 39 69.3 Hz", value="02 B5" },
            new CTC_T (){name="CTCSS 40 159.8 Hz",value="06 3E" },
            new CTC_T (){name="CTCSS 41 165.5 Hz",value="06 77" },
            new CTC_T (){name="CTCSS 42 171.3 Hz",value="06 B1" },
            new CTC_T (){name="CTCSS 43 177.3 Hz",value="06 ED" },
            new CTC_T (){name="CTCSS 44 183.5 Hz",value="07 2B" },
            new CTC_T (){name="CTCSS 45 189.9 Hz",value="07 6B" },
            new CTC_T (){name="CTCSS 46 196.6 Hz",value="07 AE" },
            new CTC_T (){name="CTCSS 47 199.5 Hz",value="07 CB" },
            new CTC_T (){name="CTCSS 48 206.5 Hz",value="08 11" },
            new CTC_T (){name="CTCSS 49 229.1 Hz",value="08 F3" },
            new CTC_T (){name="CTCSS 50 254.1 Hz",value="09 ED" },
            new CTC_T (){name="DCS 1   023",      value="28 13" },
            new CTC_T (){name="DCS 2   025",      value="28 15" },
            new CTC_T (){ name = "DCS 3   026",   value="28 16" },
            new CTC_T (){ name = "DCS 4   031",   value="28 19" },
            new CTC_T (){ name = "DCS 5   032",   value="28 1A" },
            new CTC_T (){ name = "DCS 6   043",   value="28 23" },
            new CTC_T (){ name = "DCS 7   047",   value="28 27" },
            new CTC_T (){ name = "DCS 8   051",   value="28 29" },
            new CTC_T (){ name = "DCS 9   054",   value="28 2c" },
            new CTC_T (){ name = "DCS 10  065",   value="28 35" },
            new CTC_T (){ name = "DCS 11  071",   value="28 39" },
            new CTC_T (){ name = "DCS 12  072",   value="28 3a" },
            new CTC_T (){ name = "DCS 13  073",   value="28 3b" },
            new CTC_T (){ name = "DCS 14  074",   value="28 3c" },
            new CTC_T (){ name = "DCS 15  114",   value="28 4c" },
            new CTC_T (){ name = "DCS 16  115",   value="28 4d" },
            new CTC_T (){ name = "DCS 17  116",   value="28 4e" },
            new CTC_T (){ name = "DCS 18  125",   value="28 55" },
            new CTC_T (){ name = "DCS 19  131",   value="28 59" },
            new CTC_T (){ name = "DCS 20  132",   value="28 5a" },
            new CTC_T (){ name = "DCS 21  134",   value="28 5c" },
            new CTC_T (){ name = "DCS 22  143",   value="28 63" },
            new CTC_T (){ name = "DCS 23  152",   value="28 6a" },
            new CTC_T (){ name = "DCS 24  155",   value="28 6d" },
            new CTC_T (){ name = "DCS 25  156",   value="28 6e" },
            new CTC_T (){ name = "DCS 26  162",   value="28 72" },
            new CTC_T (){ name = "DCS 27  165",   value="28 75" },
            new CTC_T (){ name = "DCS 28  172",   value="28 7a" },
            new CTC_T (){ name = "DCS 29  174",   value="28 7c" },
            new CTC_T (){ name = "DCS 30  205",   value="28 85" },
            new CTC_T (){ name = "DCS 31  223",   value="28 93" },
            new CTC_T (){ name = "DCS 32  226",   value="28 96" },
            new CTC_T (){ name = "DCS 33  243",   value="28 a3" },
            new CTC_T (){ name = "DCS 34  244",   value="28 a4" },
            new CTC_T (){ name = "DCS 35  245",   value="28 a5" },
            new CTC_T (){ name = "DCS 36  251",   value="28 a9" },
            new CTC_T (){ name = "DCS 37  261",   value="28 b1" },
            new CTC_T (){ name = "DCS 38  263",   value="28 b3" },
            new CTC_T (){ name = "DCS 39  265",   value="28 b5" },
            new CTC_T (){ name = "DCS 40  271",   value="28 b9" },
            new CTC_T (){ name = "DCS 41  306",   value="28 c6" },
            new CTC_T (){ name = "DCS 42  311",   value="28 c9" },
            new CTC_T (){ name = "DCS 43  315",   value="28 cd" },
            new CTC_T (){ name = "DCS 44  331",   value="28 d9" },
            new CTC_T (){ name = "DCS 45  343",   value="28 e3" },
            new CTC_T (){ name = "DCS 46  346",   value="28 e6" },
            new CTC_T (){ name = "DCS 47  351",   value="28 e9" },
            new CTC_T (){ name = "DCS 48  364",   value="28 f4" },
            new CTC_T (){ name = "DCS 49  365",   value="28 f5" },
            new CTC_T (){ name = "DCS 50  371",   value="28 f9" },
            new CTC_T (){ name = "DCS 51  411",   value="29 09" },
            new CTC_T (){ name = "DCS 52  412",   value="29 0a" },
            new CTC_T (){ name = "DCS 53  413",   value="29 0b" },
            new CTC_T (){ name = "DCS 54  423",   value="29 13" },
            new CTC_T (){ name = "DCS 55  431",   value="29 19" },
            new CTC_T (){ name = "DCS 56  432",   value="29 1a" },
            new CTC_T (){ name = "DCS 57  445",   value="29 25" },
            new CTC_T (){ name = "DCS 58  464",   value="29 34" },
            new CTC_T (){ name = "DCS 59  465",   value="29 35" },
            new CTC_T (){ name = "DCS 60  466",   value="29 36" },
            new CTC_T (){ name = "DCS 61  503",   value="29 43" },
            new CTC_T (){ name = "DCS 62  506",   value="29 46" },
            new CTC_T (){ name = "DCS 63  516",   value="29 4e" },
            new CTC_T (){ name = "DCS 64  532",   value="29 5a" },
            new CTC_T (){ name = "DCS 65  546",   value="29 66" },
            new CTC_T (){ name = "DCS 66  565",   value="29 75" },
            new CTC_T (){ name = "DCS 67  606",   value="29 86" },
            new CTC_T (){ name = "DCS 68  612",   value="29 8a" },
            new CTC_T (){ name = "DCS 69  624",   value="29 94" },
            new CTC_T (){ name = "DCS 70  627",   value="29 97" },
            new CTC_T (){ name = "DCS 71  631",   value="29 99" },
            new CTC_T (){ name = "DCS 72  632",   value="29 9a" },
            new CTC_T (){ name = "DCS 73  654",   value="29 ac" },
            new CTC_T (){ name = "DCS 74  662",   value="29 b2" },
            new CTC_T (){ name = "DCS 75  664",   value="29 b4" },
            new CTC_T (){ name = "DCS 76  703",   value="29 c3" },
            new CTC_T (){ name = "DCS 77  712",   value="29 ca" },
            new CTC_T (){ name = "DCS 78  723",   value="29 d3" },
            new CTC_T (){ name = "DCS 79  731",   value="29 d9" },
            new CTC_T (){ name = "DCS 80  732",   value="29 da" },
            new CTC_T (){ name = "DCS 81  734",   value="29 dc" },
            new CTC_T (){ name = "DCS 82  743",   value="29 e3" },
            new CTC_T (){ name = "DCS 83  754",   value="29 ec" },
            new CTC_T (){ name = "DCS 84  036",   value="28 1e" },
            new CTC_T (){ name = "DCS 85  053",   value="28 2b" },
            new CTC_T (){ name = "DCS 86  122",   value="28 52" },
            new CTC_T (){ name = "DCS 87  145",   value="28 65" },
            new CTC_T (){ name = "DCS 88  212",   value="28 8a" },
            new CTC_T (){ name = "DCS 89  225",   value="28 95" },
            new CTC_T (){ name = "DCS 90  246",   value="28 a6" },
            new CTC_T (){ name = "DCS 91  252",   value="28 aa" },
            new CTC_T (){ name = "DCS 92  255",   value="28 ad" },
            new CTC_T (){ name = "DCS 93  266",   value="28 b6" },
            new CTC_T (){ name = "DCS 94  274",   value="28 bc" },
            new CTC_T (){ name = "DCS 95  325",   value="28 d5" },
            new CTC_T (){ name = "DCS 96  332",   value="28 da" },
            new CTC_T (){ name = "DCS 97  356",   value="28 ee" },
            new CTC_T (){ name = "DCS 98  446",   value="29 26" },
            new CTC_T (){ name = "DCS 99  452",   value="29 2a" },
            new CTC_T (){ name = "DCS 100 454",   value="29 2c" },
            new CTC_T (){ name = "DCS 101 455",   value="29 2d" },
            new CTC_T (){ name = "DCS 102 462",   value="29 32" },
            new CTC_T (){ name = "DCS 103 523",   value="29 53" },
            new CTC_T (){ name = "DCS 104 526",    value = "29 56" } };
    }


}
