/*
 * Holds the text of every status and error message, each with an English default that can be
 * replaced through its property, so one Msg instance can supply all of these texts.
 */
using System;

namespace wfintegrationFramework.Class
{
    public class Msg
    {
        /// <summary>
        /// Each pair is a private field whose initializer is the default, plus a property that
        /// reads and writes it without checks, so null or empty text can be set.
        /// </summary>
        private String outfreq= "Out of frequency range!";
        public String Outfreq { get { return outfreq; } set { outfreq = value; } }
        private String readcomplete = "Read complete!";
        public String Readcomplete{ get { return readcomplete; } set { readcomplete = value; } }
        private String writecomplete = "Write complete!";
        public String Writecomplete{ get { return writecomplete; } set { writecomplete = value; } }
        private String savetitle = "Save As";
        public String Savetitle{ get { return savetitle; } set { savetitle = value; } }
        private String savesuccess = "Save Success !";
        public String Savesuccess{ get { return savesuccess; } set { savesuccess = value; } }
        private String savefiled = "Save Filed!";
        public String Savefiled{ get { return savefiled; } set { savefiled = value; } }
        private String open = "Open";
        public String Open{ get { return open; } set { open = value; } }
        private String openfailed = "Open Filed Please Check File !";
        public String Openfailed { get { return openfailed; } set { openfailed = value; } }
        /// <summary>
        /// These last three texts cover serial-port connection and opening failures, not file
        /// operations.
        /// </summary>
        private String connecttimeout = "Connect Time Out !";
        public String Connecttimeout { get { return connecttimeout; } set { connecttimeout = value; } }
        private String checkCom = "Please Check Com";
        public String CheckCom { get { return checkCom; } set { checkCom = value; } }
        private String comOpenFail = "Com Open Fail !";
        public String ComOpenFail { get { return comOpenFail; } set { comOpenFail = value; } }
        
    }
}
