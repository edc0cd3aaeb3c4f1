/*
 * Runs a card game in which the user stakes chips on the Player hand, the Banker hand or a Tie,
 * together with the runtime support the game calls into. The constructor builds every control in
 * initialize and sets game constants in _globals. __main_app_start then restores the saved chips
 * and bet size from an ini file beside the executable, loads the card bitmaps and shows the form.
 * Button handlers move chips between the chips label and the bet buttons' text, and the deal
 * handler draws from the shuffled deck, scores hands modulo 10 and settles bets. The __inifiles_
 * routines share the htStreams entries _inifiles_hrfile and _inifiles_hwfile, so
 * __inifiles_getline works only while its caller has the reader registered.
 */
using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

using Dbasic.EnhancedControls;

using System.Threading;
using System.Globalization;

using BinaryFile;

using WebBrowser;

namespace Dbasic
{
    /// <summary>
    /// Holds all program state as instance fields. The static Main creates one instance, and its
    /// constructor runs the whole application before returning.
    /// </summary>
    public class b4p
    {
#region Variables

		/// <summary>
		/// Fixed en-US culture without user overrides, used for every number parse and format so
		/// that chip and bet text, and the values saved to the ini file, read back the same way on
		/// any device.
		/// </summary>
		public static CultureInfo cul = new CultureInfo("en-US", false);

		/// <summary>
		/// Layout scale factors. fixX and fixY multiply the help browser's position and size in
		/// __main_app_start, so at their starting value of 1 the browser covers 240 by 320 pixels.
		/// </summary>
		public static double scaleX = 1;
		public static double scaleY = 1; 
		public static double fixX = 1; 
		public static double fixY = 1;
		/// <summary>
		/// Switched to true by the constructor before any control is created.
		/// </summary>
		public static bool autoScale = false;

		public Color transColor = Color.Violet;
		public SolidBrush foreBrush = new SolidBrush(Color.Violet);

		public CEnhancedForm mainForm;	//Reference to the main form (so it could be closed at any time)
		public CEnhancedForm shownForm; //The form that is currently show (that is being run) - when this form closes - the app closes

		/// <summary>
		/// Maps each sub name, such as __main_dealbutton_click, to a del0 or del1 delegate. It is
		/// filled once by initialize, and Hashtable.Add throws if the same name is added twice.
		/// </summary>
		public Hashtable htSubs = new Hashtable();
		/// <summary>
		/// Maps control names such as __main_chips to the control objects. A lookup of an unknown
		/// name gives null, and CloseProgram disposes and clears every entry.
		/// </summary>
		public CHtControls htControls=new CHtControls();

		public CEnhancedObject CEnhancedObject;

		public ASCIIEncoding ae = new ASCIIEncoding();
		public string sender="";

		/// <summary>
		/// Open streams keyed by a name. The ini routines and __main_loaddeck add an entry when
		/// they open a file and remove it after closing, because Hashtable.Add throws on a key that
		/// is still present.
		/// </summary>
		public Hashtable htStreams=new Hashtable();

#endregion

		public System.Exception lastError;
		/// <summary>
		/// Set when the user declines to continue after an error, and by CloseProgram. Once set,
		/// ShowError returns true at once without showing anything.
		/// </summary>
		public bool quitFlag;
		/// <summary>
		/// Filled by the constructor with month/day/year dates and 24-hour times.
		/// </summary>
		public string dateFormat;
		public string timeFormat;

		private Other Other;

		private object[] localVars;

		/// <summary>
		/// The thread that built the instance and then runs the message loop.
		/// </summary>
		public Thread tdRunning;

		public string b4pdir;
		/// <summary>
		/// Holds "true" or "false" as chosen in the constructor. The same value is stored as a bool
		/// in the thread's cPPC data slot.
		/// </summary>
		public static string cPPC;

		/// <summary>
		/// All work happens inside the constructor, including Application.Run, so Main returns only
		/// after the form closes or loading fails.
		/// </summary>
		private static void Main(string[] args)
		{
			b4p b4p = new b4p(args);
		}
		/// <summary>
		/// Attaches the sub named subName to event eventName of the object stored in htControls
		/// under name. Controls that implement IEnhancedControl register the event themselves, and
		/// any other object is registered through CEnhancedObject.
		/// </summary>
		private void AddRuntimeEvent(string name,string eventName,string subName)
		{
			if (htControls[name] is IEnhancedControl)
			{
				((IEnhancedControl)htControls[name]).AddRunTimeEvent(eventName,subName);
				return;
			}
			CEnhancedObject.AddRunTimeEvent(htControls[name],name,eventName,subName);
		}

		// EQUALCOMPARE functions, help compare 2 values: "" and "0" are treated as equal.
		public bool CompareEqual(string lSide,string rSide)
		{
			// Example: ("", "0") and ("0", "") both give true, while any other pair must match
			// exactly.
			if ((lSide=="" && rSide=="0") || (lSide=="0" && rSide==""))
				return true;
			return lSide==rSide;
		}
		/// <summary>
		/// One-sided form: only an empty left side matches a right side of "0", so ("0", "") gives
		/// false.
		/// </summary>
		public bool LCompareEqual(string lSide,string rSide)
		{
			if (lSide=="" && rSide=="0")
				return true;
			return lSide==rSide;
		}
		/// <summary>
		/// Mirror of LCompareEqual: only a left "0" matches an empty right side. The ini routines
		/// pass a bracketed section name on the left, which is never "0", so for them this is plain
		/// equality.
		/// </summary>
		public bool RCompareEqual(string lSide,string rSide)
		{
			if (lSide=="0" && rSide=="")
				return true;
			return lSide==rSide;
		}
		public CaseInsensitiveComparer caseNotCompare;
		public Comparer caseCompare;
		public CCompareNumbers numbersCompare;
		/// <summary>
		/// Reports an exception from subName and asks whether to continue. It returns true when the
		/// program is quitting, either because quitFlag was already set or because the user
		/// answered No, and false when the user chose to go on. Every sub in this class ignores the
		/// result and returns an empty string either way.
		/// </summary>
		public bool ShowError(Exception ex,string subName)
		{
			// The cursor is reset first, so a wait cursor left by the failing code does not stay
			// up under the message box.
			System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.Default;
			if (quitFlag)
				return true;
			// Every enabled timer is switched off while the modal box is open, so timer subs
			// cannot fire behind it. The list records which timers to switch back on.
			ArrayList restartThem=new ArrayList();
			foreach (DictionaryEntry thisObj in htControls)
			{
				object obj=thisObj.Value;
				if (obj is System.Windows.Forms.Timer && ((System.Windows.Forms.Timer)obj).Enabled)
				{
					((System.Windows.Forms.Timer)obj).Enabled=false;
					restartThem.Add(obj);
				}
			}
			if (System.Windows.Forms.MessageBox.Show("An error occurred on sub " + subName + ".\r\n\r\n" + ex.Message + "\r\nContinue?","Basic4ppc",MessageBoxButtons.YesNo,
				MessageBoxIcon.Error)==DialogResult.No)
			{
				// Set before closing, so that errors raised during shutdown return at once instead
				// of asking again.
				quitFlag=true;
				if (mainForm!=null)
					mainForm.Close();
				return true;
			}
			else
			{
				// Only the timers that were running before the error are restarted.
				foreach (System.Windows.Forms.Timer timer in restartThem)
					timer.Enabled=true;
			}
			return false;
		}
		/// <summary>
		/// Tears down everything the program opened. It closes all streams, closes secondary forms,
		/// stops timers, disposes every disposable entry and empties both tables. mainForm is left
		/// open because the calling code closes it.
		/// </summary>
		public void CloseProgram()
		{
#region Remove Objects

			quitFlag=true;
			shownForm=null;
			// htObjectNames can be null, so it is cleared only when present.
			if (CEnhancedObject.htObjectNames!=null)
				CEnhancedObject.htObjectNames.Clear();

			// Each stream entry is cast to IStream and closed before the table is emptied.
			foreach (DictionaryEntry obj in htStreams)
			{
				((IStream)obj.Value).Close();
			}
			htStreams.Clear();
			foreach (DictionaryEntry thisObj in htControls)
			{
				object obj=thisObj.Value;
				if (obj is CEnhancedForm && obj!=mainForm)	//Do not close main form - closing the whole program will be done from the calling body.
					((CEnhancedForm)obj).Close();
				else if (obj is System.Windows.Forms.Timer)
					((System.Windows.Forms.Timer)obj).Enabled=false;
				// Dispose failures are swallowed so that one failing object does not stop the
				// remaining entries from being released.
				try
				{
					if (obj!=null && obj is IDisposable)
						((IDisposable)obj).Dispose();
				}
				catch
				{}
			}
			// The table is cleared only after the loop, because changing a Hashtable while
			// enumerating it throws.
			htControls.Clear();
			System.GC.Collect();

#endregion
			System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.Default;
		}
		/// <summary>
		/// The single random source for the shuffle in __main_newbutton_click.
		/// </summary>
		private Random rnd=new Random();

#region Data

/// <summary>
/// Holds a permutation of card indexes 0 to 51. Each index selects a bitmap in imagelist1 and,
/// through index % 13 + 1, a card value.
/// </summary>
private int[] var__main_deck;  //variable: _main_deck 
/// <summary>
/// Indexed by the value (0 to 9) of the player's third card. The banker draws when its total is at
/// or below the entry.
/// </summary>
private int[] var__main_bankerrule;  //variable: _main_bankerrule 
/// <summary>
/// Highest bitmap index read by __main_loaddeck, so 61 bitmaps (indexes 0 to 60) are loaded.
/// </summary>
private int var__main_maximage;  //variable: _main_maximage 
/// <summary>
/// Ini file name, combined with b4pdir. The section and the two key fields below say where the
/// chips and the bet size are stored.
/// </summary>
private string var__main_ininame = "";  //variable: _main_ininame 
private string var__main_section = "";  //variable: _main_section 
private string var__main_chipskey = "";  //variable: _main_chipskey 
private string var__main_sizekey = "";  //variable: _main_sizekey 
/// <summary>
/// Starting chip count as text. It is the default when no saved value exists, and the top-up amount
/// when chips fall below 100.
/// </summary>
private string var__main_numchips = "";  //variable: _main_numchips 
private string var__main_defsize = "";  //variable: _main_defsize 
/// <summary>
/// Idle captions of the three bet buttons. A button whose text equals its caption holds no bet;
/// otherwise its text is the stake.
/// </summary>
private string var__main_bankerstr = "";  //variable: _main_bankerstr 
private string var__main_playerstr = "";  //variable: _main_playerstr 
private string var__main_tiestr = "";  //variable: _main_tiestr 
/// <summary>
/// Prefix combined with a slot number from 1 to 6 to look up the card image controls at run time.
/// </summary>
private string var__main_imstr = "";  //variable: _main_imstr 
private string var__inifiles_hrfile = "";  //variable: _inifiles_hrfile 
private string var__inifiles_hwfile = "";  //variable: _inifiles_hwfile 
/// <summary>
/// Line type codes produced by __inifiles_getline: 0 end of file, 1 empty, 2 section header, 3
/// key=value, 4 comment, 5 anything else. The switches in the ini routines use the literal numbers.
/// </summary>
private int var__inifiles_ceof;  //variable: _inifiles_ceof 
private int var__inifiles_cempty;  //variable: _inifiles_cempty 
private int var__inifiles_cheader;  //variable: _inifiles_cheader 
private int var__inifiles_cdefinition;  //variable: _inifiles_cdefinition 
private int var__inifiles_ccomment;  //variable: _inifiles_ccomment 
private int var__inifiles_cerror;  //variable: _inifiles_cerror 
/// <summary>
/// Every control is created in initialize and also registered in htControls under the same name.
/// </summary>
private EnhancedControls.CEnhancedForm __main_punto2000form;  //control: Punto2000Form
private EnhancedControls.CEnhancedNumUpDown __main_size;  //control: size
private EnhancedControls.CEnhancedLabel __main_label1;  //control: label1
private EnhancedControls.CEnhancedListBox __main_history;  //control: history
private EnhancedControls.CEnhancedButton __main_dealbutton;  //control: dealbutton
/// <summary>
/// image1 to image3 are the banker's card slots on the top row, and image4 to image6 the player's
/// slots below them. Slots 3 and 6 take the third cards.
/// </summary>
private EnhancedControls.CEnhancedImage __main_image6;  //control: image6
private EnhancedControls.CEnhancedImage __main_image5;  //control: image5
private EnhancedControls.CEnhancedImage __main_image4;  //control: image4
private EnhancedControls.CEnhancedImageButton __main_tiebutton;  //control: tiebutton
private EnhancedControls.CEnhancedPanel __main_panel3;  //control: panel3
private EnhancedControls.CEnhancedButton __main_newbutton;  //control: newbutton
private EnhancedControls.CEnhancedLabel __main_chips;  //control: chips
private EnhancedControls.CEnhancedLabel __main_label15;  //control: label15
private EnhancedControls.CEnhancedImageButton __main_helpbutton;  //control: helpbutton
private EnhancedControls.CEnhancedImageButton __main_playerbutton;  //control: playerbutton
private EnhancedControls.CEnhancedImageButton __main_bankerbutton;  //control: bankerbutton
private EnhancedControls.CEnhancedPanel __main_panel1;  //control: panel1
private EnhancedControls.CEnhancedImage __main_image3;  //control: image3
private EnhancedControls.CEnhancedImage __main_image2;  //control: image2
private EnhancedControls.CEnhancedImage __main_image1;  //control: image1
/// <summary>
/// imagelist1 holds the card bitmaps loaded by __main_loaddeck. imagelist2 holds the chip bitmap at
/// index 0 and the empty-bet bitmap at index 1.
/// </summary>
private ArrayList __main_imagelist1;  //control: imagelist1
private ArrayList __main_imagelist2;  //control: imagelist2
private EnhancedControls.CEnhancedPanel __main_panel2;  //control: panel2
/// <summary>
/// Reader over the card data file. It is recreated each time __main_loaddeck runs.
/// </summary>
private BinaryFile.BinaryFile __main_bin;  //control: bin
private WebBrowser.WebBrowser __main_browser;  //control: browser
/// <summary>
/// Index in deck of the next card to deal. Each shuffle resets it to 0, and it advances once per
/// dealt card, at most six times per round.
/// </summary>
private int var__main_nextcard;  //variable: _main_nextcard 
/// <summary>
/// Running hand totals, kept in the range 0 to 9 by the modulo in __main_dealcard.
/// </summary>
private int var__main_playercount;  //variable: _main_playercount 
private int var__main_bankercount;  //variable: _main_bankercount 
/// <summary>
/// Value of the player's third card. It is set only when slot 6 is dealt and is used to index
/// bankerrule.
/// </summary>
private int var__main_playercard;  //variable: _main_playercard 
/// <summary>
/// True while the help browser is showing.
/// </summary>
private bool var__main_help;  //variable: _main_help 
#endregion //Data
private string[] var__main_args; // app arguments

		/// <summary>
		/// Builds and runs the application in this order: helper objects, install directory, thread
		/// data slots, controls (initialize), globals (_globals), then __main_app_start and the
		/// message loop. initialize must come first because the start sub writes to controls it
		/// creates. Any exception during loading shows one message box, after which the constructor
		/// returns.
		/// </summary>
		public b4p(string[] args)
        {
            try
            {
                // Both helpers receive this instance, so they must exist before any sub runs.
                CEnhancedObject=new CEnhancedObject(this);
                Other=new Other(this);
                dateFormat="MM/dd/yyyy";
                timeFormat="HH:mm";
                tdRunning=Thread.CurrentThread;

                // CodeBase is a URI. After GetDirectoryName it begins with "file:\\" (under Mono
                // "file:/", turned into the same form), and those 6 characters are removed below to
                // leave a plain path.
                b4pdir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
                // Example: a Mono result of "file:/opt/app" becomes "file:\/opt/app", and removing
                // its first six characters leaves "/opt/app".
                if (b4pdir.StartsWith("file:/")) b4pdir = "file:\\" + b4pdir.Substring(5);
                // The value stays "true" unless the path carried the file prefix and the platform
                // is not Windows CE.
                cPPC="true";
                if (b4pdir.StartsWith("file:\\"))
                {
                    b4pdir=b4pdir.Remove(0,6);
                    if(System.Environment.OSVersion.Platform!=System.PlatformID.WinCE)
                        cPPC="false";
                }
                // Named data slots are per thread, so these four values are visible only to code
                // running on this thread.
                Thread.SetData(Thread.GetNamedDataSlot("cPPC"),bool.Parse(cPPC));
                Thread.SetData(Thread.GetNamedDataSlot("optimized"),true);
                Thread.SetData(Thread.GetNamedDataSlot("b4p"),this);
                Thread.SetData(Thread.GetNamedDataSlot("version"),6.9);

                var__main_args=args;
                autoScale=true;

                initialize();  //initializes all enhanced controls
                _globals();    //sets the values of globals

                __main_app_start();
                // The message loop starts only if shownForm is non-null once the start sub
                // returns. Otherwise the constructor ends and so does the process.
                if (shownForm != null)
                    System.Windows.Forms.Application.Run(shownForm);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading program.\n" + ex.Message,"Basic4ppc",
                    MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
        }
/// <summary>
/// Assigns startup values to the game and ini fields. It runs after initialize and before
/// __main_app_start, which reads these names and defaults. The deck array is only allocated here;
/// __main_loaddeck fills it.
/// </summary>
string _globals()
{  
    var__inifiles_ceof = 0;
    var__inifiles_cempty = 1;
    var__inifiles_cheader = 2;
    var__inifiles_cdefinition = 3;
    var__inifiles_ccomment = 4;
    var__inifiles_cerror = 5;
    var__main_deck = new int[52];
    var__main_bankerrule = new int[10];
    var__main_maximage = 60;
    var__main_ininame = "Punto 2000.ini";
    var__main_section = "Status";
    var__main_chipskey = "Chips";
    var__main_sizekey = "Size";
    var__main_numchips = "5000";
    var__main_defsize = "100";
    var__main_bankerstr = "Banker";
    var__main_playerstr = "Player";
    var__main_tiestr = "Tie";
    var__main_imstr = "Image";
    // Replaces the empty array created a few lines up. Example: a player third card of 8 gives
    // entry 2, so the banker draws only on 0, 1 or 2; a third card scored 0 gives entry 3.
    var__main_bankerrule = new int[]{3, 3, 4, 4, 5, 5, 6, 6, 2, 3};
    return "";
}
/// <summary>
/// Sets key to value inside section of the ini file in b4pdir. It copies the file line by line into
/// a temporary file with the change applied, then copies that file back over the original. A
/// missing file is created holding just this section and key. The ref parameters are only read.
/// </summary>
string __inifiles_putstring(ref string var__inifiles_inifile, ref string var__inifiles_section, ref string var__inifiles_key, ref string var__inifiles_value)
{
    try
    {
    string __inifiles_tmp="";
    string __inifiles_res="";
    int __inifiles_ltype=0;
    int __inifiles_aftereqpos=0;
    bool __inifiles_found=false;
    bool __inifiles_done=false;
        if (!System.IO.File.Exists(System.IO.Path.Combine(b4pdir,var__inifiles_inifile)))
        {
            //Open file for writing, create it:
            htStreams.Add("_inifiles_hwfile",new CStreamWriter(System.IO.Path.Combine(b4pdir,var__inifiles_inifile), false, System.Text.Encoding.ASCII));
            //write string:
            ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine("[" + var__inifiles_section+ "]");
            ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine(var__inifiles_key + "=" + var__inifiles_value);
            ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine("");
            // Closing the writer and removing its entry frees the _inifiles_hwfile key for the
            // next ini call.
            if(htStreams.Contains("_inifiles_hwfile")){((IStream)htStreams["_inifiles_hwfile"]).Close();htStreams.Remove("_inifiles_hwfile");System.GC.Collect();}
            return "";
        }
        //File does exists: open it for read and another one for write:
        __inifiles_found=false;
        // The temporary name drops the last three characters and appends tmp, so a.ini becomes
        // a.tmp in the same directory. The file name must therefore have at least three
        // characters.
        __inifiles_tmp=this.Other.SubString(var__inifiles_inifile,0,var__inifiles_inifile.Length - 3);
        __inifiles_tmp=__inifiles_tmp + "tmp";
        // Both streams are registered under fixed keys, and __inifiles_getline reads from the
        // _inifiles_hrfile entry.
        htStreams.Add("_inifiles_hrfile",new CStreamReader(System.IO.Path.Combine(b4pdir,var__inifiles_inifile), System.Text.Encoding.ASCII ));
        htStreams.Add("_inifiles_hwfile",new CStreamWriter(System.IO.Path.Combine(b4pdir,__inifiles_tmp), false, System.Text.Encoding.ASCII));
        //loop until EOF:
        while (!__inifiles_done)
        {
            // Returns the line text and sets ltype. aftereqpos is updated only for key=value
            // lines.
            __inifiles_res = __inifiles_getline(ref __inifiles_ltype,ref __inifiles_aftereqpos);
            switch (__inifiles_ltype)
            {
            //-------------------------------------
            case 0://var__inifiles_ceof
                // The end was reached without replacing the key. The header is written only if the
                // section never appeared, and the key line is then appended at the end of the
                // file.
                if (!__inifiles_found)
                    ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine("["+var__inifiles_section + "]");
                ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine(var__inifiles_key + "=" +var__inifiles_value);
                ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine("");
                __inifiles_done=true;
                break;
            //-------------------------------------
            case 2://var__inifiles_cheader:
                //if in the right section - we need to add the value in line key=value before the next section header line:
                if (__inifiles_found)
                {
                    ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine(var__inifiles_key + "=" + var__inifiles_value);
                    ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine("");

                    ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine(__inifiles_res);
                    ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine(((StreamReader)htStreams["_inifiles_hrfile"]).ReadToEnd());

                    __inifiles_done=true;
                    break;
                }
                ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine(__inifiles_res);
                //if one found fdetermine the value as found and continue looping from next line
                if (RCompareEqual("["+var__inifiles_section + "]",__inifiles_res))
                    __inifiles_found=true;
                break;

            //-------------------------------------
            case 3://var__inifiles_cdefinition:
                //if not in the right section or key does not match jsut write the same line in target:
                if (__inifiles_found)
                {
                    // A definition counts as the key when its text begins with the key name. The
                    // first such line in the section is replaced, and ReadToEnd copies the rest of
                    // the file unchanged.
                    if (__inifiles_res.IndexOf(var__inifiles_key,0)==0)
                    {
                        ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine(var__inifiles_key + "=" +var__inifiles_value);
                        ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine(((StreamReader)htStreams["_inifiles_hrfile"]).ReadToEnd());
                        __inifiles_done=true;
                        break;
                    }
                }
                ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine(__inifiles_res);
                break;
            //-------------------------------------
            case 1://var__inifiles_cempty:
                // Blank lines are copied only while outside the target section, so blank lines met
                // inside it before the key is handled are not kept.
                if (!__inifiles_found)
                ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine("");
                break;
            //-------------------------------------
            case 4://var__inifiles_ccomment:
                ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine(__inifiles_res);
                // Comment lines, and unrecognized lines in the default case, are copied unchanged.
                break;
            //-------------------------------------
            default:
                ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine(__inifiles_res);
                break;
            //-------------------------------------
            }
        }
            //close files :
            if(htStreams.Contains("_inifiles_hrfile")){((IStream)htStreams["_inifiles_hrfile"]).Close();htStreams.Remove("_inifiles_hrfile");System.GC.Collect();}
            // Both streams are closed before the temporary file is copied over the original and
            // deleted, so neither file is held open during those steps.
            if(htStreams.Contains("_inifiles_hwfile")){((IStream)htStreams["_inifiles_hwfile"]).Close();htStreams.Remove("_inifiles_hwfile");System.GC.Collect();}
            System.IO.File.Copy(System.IO.Path.Combine(b4pdir,__inifiles_tmp),System.IO.Path.Combine(b4pdir,var__inifiles_inifile),true);
            System.IO.File.Delete(System.IO.Path.Combine(b4pdir,__inifiles_tmp));
            return "";
    }
    catch (Exception Other_pErr)
    {
        // On failure both streams are closed and their keys removed so the next ini call can add
        // them again. The original file is not replaced when the error comes before the copy step.
        if(htStreams.Contains("_inifiles_hrfile")){((IStream)htStreams["_inifiles_hrfile"]).Close();htStreams.Remove("_inifiles_hrfile");System.GC.Collect();}
        if(htStreams.Contains("_inifiles_hwfile")){((IStream)htStreams["_inifiles_hwfile"]).Close();htStreams.Remove("_inifiles_hwfile");System.GC.Collect();}
        ShowError(Other_pErr,"_inifiles_putstring");
        return "";
    }
}
/// <summary>
/// Returns the value of key in section, or default when the file, the section or the key is
/// missing. It only reads, through the shared _inifiles_hrfile stream.
/// </summary>
string __inifiles_getstring(ref string var__inifiles_inifile, ref string var__inifiles_section, ref string var__inifiles_key, ref string var__inifiles_default)
{
    try
    {
    string __inifiles_res="";
    int __inifiles_ltype=0;
    int __inifiles_aftereqpos=0;
    bool __inifiles_found=false;
    bool __inifiles_done=false;
    string __inifiles_retvalue="";
        if (!System.IO.File.Exists(System.IO.Path.Combine(b4pdir,var__inifiles_inifile)))
        {
            //return is the default one!
            return var__inifiles_default;
        }
        //File does exists: open it for read
        __inifiles_found=false;
        // Starting with the default makes every exit from the loop without a match return it.
        __inifiles_retvalue=var__inifiles_default;
        htStreams.Add("_inifiles_hrfile",new CStreamReader(System.IO.Path.Combine(b4pdir,var__inifiles_inifile), System.Text.Encoding.ASCII ));
        //loop until EOF:
        while (!__inifiles_done)
        {
            __inifiles_res = __inifiles_getline(ref __inifiles_ltype,ref __inifiles_aftereqpos);
            switch (__inifiles_ltype)
            {
            //-------------------------------------
            case 0://var__inifiles_ceof
                __inifiles_done=true;
                break;
            //-------------------------------------
            case 2://var__inifiles_cheader:
                //if in the right section - the key was not found in it, stop:
                if (__inifiles_found)
                {
                    // Another header after the target section means the key is not in that
                    // section, so the default stands.
                    __inifiles_done=true;
                    break;
                }
                //if one found fdetermine the value as found and continue looping from next line
                if (RCompareEqual("["+var__inifiles_section + "]",__inifiles_res))
                        __inifiles_found=true;
                break;

            //-------------------------------------
            case 3://var__inifiles_cdefinition:
                //in the right section and the key matches: take the value after '=':
                if (__inifiles_found)
                {
                    // Example: for key Chips, the line Chips=5000 has '=' at index 5, so
                    // aftereqpos is 6 and the four characters after it, 5000, are returned.
                    if (__inifiles_res.IndexOf(var__inifiles_key,0)==0)
                    {
                        __inifiles_retvalue=this.Other.SubString(__inifiles_res,__inifiles_aftereqpos, __inifiles_res.Length - __inifiles_aftereqpos);
                        __inifiles_done=true;
                        break;
                    }
                }
                break;
            //-------------------------------------
            case 1://var__inifiles_cempty:
                break;
            //-------------------------------------
            case 4://var__inifiles_ccomment:
                break;
            //-------------------------------------
            default:
                break;
            //-------------------------------------
            }
        }
            //close files :
            if(htStreams.Contains("_inifiles_hrfile")){((IStream)htStreams["_inifiles_hrfile"]).Close();htStreams.Remove("_inifiles_hrfile");System.GC.Collect();}
            // Only the reader is closed here; no file is rewritten.
            return __inifiles_retvalue;
    }
    catch (Exception Other_pErr)
    {
        // After a failure the caller receives an empty string, not the default.
        ShowError(Other_pErr,"_inifiles_getstring");
        return "";
    }
}
/// <summary>
/// Removes the first line in section that begins with key. It uses the same copy-to-temporary and
/// copy-back scheme as __inifiles_putstring. A missing file stays missing, and when the key is
/// absent the rewritten file keeps the same lines.
/// </summary>
string __inifiles_deletestring(ref string var__inifiles_inifile, ref string var__inifiles_section, ref string var__inifiles_key)
{
    try
    {
    string __inifiles_tmp="";
    string __inifiles_res="";
    int __inifiles_ltype=0;
    int __inifiles_aftereqpos=0;
    bool __inifiles_found=false;
    bool __inifiles_done=false;
        if (!System.IO.File.Exists(System.IO.Path.Combine(b4pdir,var__inifiles_inifile)))
        {
            //return , nothing happened
            return "";
        }
        //File does exists: open it for read and another one for write:
        __inifiles_found=false;
        __inifiles_tmp=this.Other.SubString(var__inifiles_inifile,0,var__inifiles_inifile.Length - 3);
        __inifiles_tmp=__inifiles_tmp + "tmp";
        htStreams.Add("_inifiles_hrfile",new CStreamReader(System.IO.Path.Combine(b4pdir,var__inifiles_inifile), System.Text.Encoding.ASCII ));
        htStreams.Add("_inifiles_hwfile",new CStreamWriter(System.IO.Path.Combine(b4pdir,__inifiles_tmp), false, System.Text.Encoding.ASCII));
        //loop until EOF:
        while (!__inifiles_done)
        {
            __inifiles_res = __inifiles_getline(ref __inifiles_ltype,ref __inifiles_aftereqpos);
            switch (__inifiles_ltype)
            {
            //-------------------------------------
            case 0://var__inifiles_ceof
                __inifiles_done=true;
                break;
            //-------------------------------------
            case 2://var__inifiles_cheader:
                //if the right section ended - write this line and the rest of the file:
                if (__inifiles_found)
                {
                    ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine(__inifiles_res);
                    ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine(((StreamReader)htStreams["_inifiles_hrfile"]).ReadToEnd());
                    __inifiles_done=true;
                    break;
                }
                ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine(__inifiles_res);
                //if one found fdetermine the value as found and continue looping from next line
                if (RCompareEqual("["+var__inifiles_section + "]",__inifiles_res))
                        __inifiles_found=true;
                break;

            //-------------------------------------
            case 3://var__inifiles_cdefinition:
                //if not in the right section or key does not match jsut write the same line in target:
                if (__inifiles_found)
                {
                    // The matching line itself is never written. Only the rest of the file follows
                    // it into the copy, so it disappears.
                    if (__inifiles_res.IndexOf(var__inifiles_key,0)==0)
                    {
                        ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine(((StreamReader)htStreams["_inifiles_hrfile"]).ReadToEnd());
                        __inifiles_done=true;
                        break;
                    }
                }
                ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine(__inifiles_res);
                break;
            //-------------------------------------
            case 1://var__inifiles_cempty:
                ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine(__inifiles_res);
                break;
            //-------------------------------------
            case 4://var__inifiles_ccomment:
                ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine(__inifiles_res);
                break;
            //-------------------------------------
            default:
                ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine(__inifiles_res);
                break;
            //-------------------------------------
            }
        }
            //close files :
            if(htStreams.Contains("_inifiles_hrfile")){((IStream)htStreams["_inifiles_hrfile"]).Close();htStreams.Remove("_inifiles_hrfile");System.GC.Collect();}
            if(htStreams.Contains("_inifiles_hwfile")){((IStream)htStreams["_inifiles_hwfile"]).Close();htStreams.Remove("_inifiles_hwfile");System.GC.Collect();}
            System.IO.File.Copy(System.IO.Path.Combine(b4pdir,__inifiles_tmp),System.IO.Path.Combine(b4pdir,var__inifiles_inifile),true);
            System.IO.File.Delete(System.IO.Path.Combine(b4pdir,__inifiles_tmp));
            return "";
    }
    catch (Exception Other_pErr)
    {
        ShowError(Other_pErr,"_inifiles_deletestring");
        return "";
    }
}
/// <summary>
/// Removes a section header and the key=value lines under it, up to the next header, using the same
/// read, rewrite and copy-back scheme as __inifiles_putstring.
/// </summary>
string __inifiles_deletesection(ref string var__inifiles_inifile, ref string var__inifiles_section)
{
    try
    {
    string __inifiles_tmp="";
    string __inifiles_res="";
    int __inifiles_ltype=0;
    int __inifiles_aftereqpos=0;
    bool __inifiles_found=false;
    bool __inifiles_done=false;
        if (!System.IO.File.Exists(System.IO.Path.Combine(b4pdir,var__inifiles_inifile)))
        {
            //return , nothing happened
            return "";
        }
        //File does exists: open it for read and another one for write:
        __inifiles_found=false;
        __inifiles_tmp=this.Other.SubString(var__inifiles_inifile,0,var__inifiles_inifile.Length - 3);
        __inifiles_tmp=__inifiles_tmp + "tmp";
        htStreams.Add("_inifiles_hrfile",new CStreamReader(System.IO.Path.Combine(b4pdir,var__inifiles_inifile), System.Text.Encoding.ASCII ));
        htStreams.Add("_inifiles_hwfile",new CStreamWriter(System.IO.Path.Combine(b4pdir,__inifiles_tmp), false, System.Text.Encoding.ASCII));
        //loop until EOF:
        while (!__inifiles_done)
        {
            __inifiles_res = __inifiles_getline(ref __inifiles_ltype,ref __inifiles_aftereqpos);
            switch (__inifiles_ltype)
            {
            //-------------------------------------
            case 0://var__inifiles_ceof
                __inifiles_done=true;
                break;
            //-------------------------------------
            case 2://var__inifiles_cheader:
                //if in the right section - we need to not write this line and all block except the next section header line:
                if (__inifiles_found)
                {
                    ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine(__inifiles_res);
                    ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine(((StreamReader)htStreams["_inifiles_hrfile"]).ReadToEnd());
                    __inifiles_done=true;
                    break;
                }
                else //we do not want to ignore this line 
                {
                    //if we found the sction we want to erase, determine the value as found, and continue looping from next line:
                    if (RCompareEqual("["+var__inifiles_section + "]",__inifiles_res))
                            __inifiles_found=true;
                    else //not found or not interested, write the line in target:
                        ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine(__inifiles_res);
                }
                break;

            //-------------------------------------
            case 3://var__inifiles_cdefinition:
                // Definitions are dropped while inside the target section. Blank, comment and
                // unrecognized lines there still reach the default case and are kept. At the next
                // header the rest of the file is copied whole, so only the first matching section
                // is removed.
                if (!__inifiles_found)
                    ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine(__inifiles_res);
                break;
            //-------------------------------------
            default:
                ((StreamWriter)htStreams["_inifiles_hwfile"]).WriteLine(__inifiles_res);
                break;
            //-------------------------------------
            }
        }
            //close files :
            if(htStreams.Contains("_inifiles_hrfile")){((IStream)htStreams["_inifiles_hrfile"]).Close();htStreams.Remove("_inifiles_hrfile");System.GC.Collect();}
            if(htStreams.Contains("_inifiles_hwfile")){((IStream)htStreams["_inifiles_hwfile"]).Close();htStreams.Remove("_inifiles_hwfile");System.GC.Collect();}
            System.IO.File.Copy(System.IO.Path.Combine(b4pdir,__inifiles_tmp),System.IO.Path.Combine(b4pdir,var__inifiles_inifile),true);
            System.IO.File.Delete(System.IO.Path.Combine(b4pdir,__inifiles_tmp));
            return "";
    }
    catch (Exception Other_pErr)
    {
        ShowError(Other_pErr,"_inifiles_deletesection");
        return "";
    }
}
/// <summary>
/// Reads one line from the shared _inifiles_hrfile reader and classifies it through ltype. For
/// definitions it also sets aftereqpos to the index just after the first '='. The caller must have
/// added that reader to htStreams first.
/// </summary>
string __inifiles_getline(ref int var__inifiles_ltype, ref int var__inifiles_aftereqpos)
{
    try
    {
    string __inifiles_tmp="";
    int __inifiles_j=0;
        // ReadLine gives null at end of stream. The sentinel turns that into a string, so the
        // comparisons below need no null check.
        __inifiles_tmp = ((System.IO.StreamReader)htStreams["_inifiles_hrfile"]).ReadLine() ?? "@eof@";
        // With these literals on the right side, LCompareEqual acts as plain equality.
        if(LCompareEqual(__inifiles_tmp,"@eof@"))
            var__inifiles_ltype = var__inifiles_ceof;
        else if(LCompareEqual(__inifiles_tmp,""))
            var__inifiles_ltype = var__inifiles_cempty;
        else if (__inifiles_tmp.IndexOf(";",0)==0)
            var__inifiles_ltype = var__inifiles_ccomment;
        else if (__inifiles_tmp.IndexOf("[",0)==0)
            var__inifiles_ltype = var__inifiles_cheader;
        else
        {
            // Example: in "Size=100", '=' sits at index 4, so aftereqpos becomes 5.
            __inifiles_j=__inifiles_tmp.IndexOf("=",0);
            if(__inifiles_j!=-1)
            {
                var__inifiles_ltype = var__inifiles_cdefinition;
                var__inifiles_aftereqpos = __inifiles_j + 1;
            }
            else
            var__inifiles_ltype = var__inifiles_cerror;
        }
        return __inifiles_tmp;
    }
    catch (Exception Other_pErr)
    {
        // On failure the method returns an empty string and leaves ltype and aftereqpos as they
        // were.
        ShowError(Other_pErr,"_inifiles_getline");
        return "";
    }
}
/// <summary>
/// Runs once at startup. It creates the hidden help browser on the form and sets the bet spinner's
/// step and minimum. It then restores chips and bet size from the ini file, loads the card bitmaps,
/// clears the table and shows the form.
/// </summary>
string __main_app_start()
{try
    {
        // If a browser was registered earlier, its htObjectNames entry is removed before the new
        // one takes its place.
        if (htControls["__main_browser"]!=null)
        {
            CEnhancedObject.htObjectNames.Remove(htControls["__main_browser"]);
        }
        __main_browser = new WebBrowser.WebBrowser((Control)CEnhancedObject.GetControlStringOrRef("main","Punto2000Form"),(int)(0 * fixX), (int)(0 * fixY), (int)(240 * fixX), (int)(320 * fixY));
        htControls["__main_browser"] = __main_browser;
        CEnhancedObject.htObjectNames[__main_browser]="__main_browser";
        __main_browser.Visible= false;
        var__main_help = false;
        // Step and minimum of 50, together with the maximum of 500 set in initialize, give bets of
        // 50, 100 and so on up to 500.
        __main_size.Increment= new decimal(50);
        __main_size.Minimum= new decimal(50);
        // Reads Chips from the Status section, falling back to numchips, "5000".
        __main_chips .Text= __inifiles_getstring(ref var__main_ininame,ref var__main_section,ref var__main_chipskey,ref var__main_numchips);
        // The stored size is parsed as a double with cul and truncated, so "150" and "150.9" both
        // give 150. A missing entry gives defsize, 100.
        __main_size.Value= (decimal)(int)double.Parse(__inifiles_getstring(ref var__main_ininame,ref var__main_section,ref var__main_sizekey,ref var__main_defsize), cul);
        __main_loaddeck();
        __main_cleartable();
        __main_punto2000form.show();
        return "";
    }
    catch (Exception Other_pErr)
    {
        ShowError(Other_pErr,"_main_app_start");
        return "";
    }
}
/// <summary>
/// Saves chips and bet size to the ini file. Each value passes through a local string because
/// __inifiles_putstring takes ref parameters, and each call rewrites the whole file.
/// </summary>
string __main_punto2000form_close()
{string var__main_saveini="";
    try
    {
        var__main_saveini = __main_chips.Text;
        __inifiles_putstring(ref var__main_ininame,ref var__main_section,ref var__main_chipskey,ref var__main_saveini);
        // Formatted with cul so that __main_app_start parses it back the same way.
        var__main_saveini = __main_size.Value.ToString(cul);
        __inifiles_putstring(ref var__main_ininame,ref var__main_section,ref var__main_sizekey,ref var__main_saveini);
        return "";
    }
    catch (Exception Other_pErr)
    {
        ShowError(Other_pErr,"_main_punto2000form_close");
        return "";
    }
}
/// <summary>
/// Reads 61 bitmaps from the card data file in b4pdir into imagelist1, then resets deck to the
/// ordered sequence 0 to 51.
/// </summary>
string __main_loaddeck()
{int var__main_i=0;
    try
    {
        // Cleared first so that a repeated call does not append a second set of bitmaps.
        __main_imagelist1.Clear();
        htStreams.Add("_main_c1",new CStreamRandom(System.IO.Path.Combine(b4pdir,"Deck58x82x61.dat"), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite));
        // Any earlier BinaryFile's name entry is dropped before the new reader over this stream is
        // registered under __main_bin.
        if(htControls["__main_bin"]!=null) {CEnhancedObject.htObjectNames.Remove(htControls["__main_bin"]);} __main_bin=new BinaryFile.BinaryFile((System.IO.Stream)(htStreams["_main_c1"]), true); htControls["__main_bin"]=__main_bin;CEnhancedObject.htObjectNames[__main_bin]="__main_bin";
        // The <= bound reads indexes 0 to 60, so 61 bitmaps are taken one after another from the
        // stream.
        for (var__main_i = 0; var__main_i <= var__main_maximage; ++var__main_i)
        {
            __main_imagelist1.Add(this.Other.GetBitmapFromString(__main_bin.RetrieveImage())); 
        }
        // The stream is closed once all the bitmaps are in memory.
        if(htStreams.Contains("_main_c1")){((IStream)htStreams["_main_c1"]).Close();htStreams.Remove("_main_c1");System.GC.Collect();}
        // Ordered deck; __main_newbutton_click shuffles it before each round.
        for (var__main_i = 0; var__main_i < var__main_deck.Length; ++var__main_i)
        {
            var__main_deck[var__main_i] = var__main_i;
        }
        return "";
    }
    catch (Exception Other_pErr)
    {
        ShowError(Other_pErr,"_main_loaddeck");
        return "";
    }
}
/// <summary>
/// Hides the six card slots, returns all bets to their idle look, zeroes both hand totals and
/// disables Deal until a bet is placed.
/// </summary>
string __main_cleartable()
{int var__main_i=0;
    try
    {
        // Slots 1 to 6 are found in htControls by a name built from imstr and the number, the same
        // lookup __main_dealcard uses.
        for (var__main_i = 1; var__main_i <= 6; ++var__main_i)
        {
             ((EnhancedControls.CEnhancedImage)htControls["_" + Other.FixRuntimeControlName(var__main_imstr + var__main_i.ToString(cul), "main").ToLower(cul)]).Visible= false;
        }
        __main_clearbets();
        var__main_playercount = 0;
        var__main_bankercount = 0;
        __main_dealbutton.Enabled= false;
        return "";
    }
    catch (Exception Other_pErr)
    {
        ShowError(Other_pErr,"_main_cleartable");
        return "";
    }
}
/// <summary>
/// Starts a round: clears the table, shuffles all 52 cards, tops up a short balance and enables the
/// three bet buttons. New stays disabled until __main_dealbutton_click finishes the round.
/// </summary>
string __main_newbutton_click()
{int var__main_i=0;int var__main_x=0;
int var__main_t=0;
    try
    {
        __main_newbutton.Enabled= false;
        __main_cleartable();
        this.Other.Sound(System.IO.Path.Combine(b4pdir,"Shuffle.wav"));
        // Blocks the UI thread for 700 ms after the shuffle sound starts.
        System.Threading.Thread.Sleep(700);
        // A Fisher–Yates shuffle: each slot from 0 upward is swapped with a slot at or after it,
        // and Random.Next excludes its upper bound of 52.
        for (var__main_i = 0; var__main_i < var__main_deck.Length; ++var__main_i)
        {
            // Swaps slot var__main_i with a random slot from var__main_i to 51.
            var__main_x= rnd.Next(var__main_i, var__main_deck.Length);
            var__main_t = var__main_deck[var__main_x];
            var__main_deck[var__main_x] = var__main_deck[var__main_i];
            var__main_deck[var__main_i] = var__main_t;
        }
        var__main_nextcard = 0;
        // Example: a balance of 80 is raised to 5000 before betting, while a balance of 100 or
        // more is left alone.
        if (double.Parse(__main_chips.Text, cul) < 100)
        {
            __main_chips.Text= var__main_numchips;
            System.Windows.Forms.MessageBox.Show("You were short of funds so you have been given a top up", "Punto 2000", System.Windows.Forms.MessageBoxButtons.OK, 
                System.Windows.Forms.MessageBoxIcon.Question, 
                System.Windows.Forms.MessageBoxDefaultButton.Button1);
        }
        this.Other.Sound(System.IO.Path.Combine(b4pdir,"BetsPlease.wav"));
        // Deal stays disabled from __main_cleartable until one of these buttons places a stake.
        __main_bankerbutton.Enabled= true;
        __main_playerbutton.Enabled= true;
        __main_tiebutton.Enabled= true;
        return "";
    }
    catch (Exception Other_pErr)
    {
        ShowError(Other_pErr,"_main_newbutton_click");
        return "";
    }
}
/// <summary>
/// Toggles the banker bet. With no bet on it, a stake equal to the spinner value moves from chips
/// onto the button text and Player is locked out. A second press returns the stake, re-enables
/// Player and disables Deal unless a tie stake remains. Example: chips 5000 with size 100 leaves
/// chips 4900 and button text 100.
/// </summary>
string __main_bankerbutton_click()
{try
    {
        if (RCompareEqual(__main_bankerbutton.Text, var__main_bankerstr))
        {
            __main_playerbutton.Enabled= false;
            __main_bankerbutton.MyBitmap = this.Other.GetBitmapFromString(__main_imagelist2[0]);
            // The stake is read back from this text when settling, so it is formatted with cul.
            __main_bankerbutton.Text= __main_size.Value.ToString(cul);
            __main_chips.Text= (double.Parse(__main_chips.Text, cul) - double.Parse(__main_bankerbutton.Text, cul)).ToString(cul);
            __main_dealbutton.Enabled= true;
        }
        else
        {
            __main_playerbutton.Enabled= true;
            __main_bankerbutton.MyBitmap = this.Other.GetBitmapFromString(__main_imagelist2[1]);
            __main_chips.Text= (double.Parse(__main_chips.Text, cul) + double.Parse(__main_bankerbutton.Text, cul)).ToString(cul);
            __main_bankerbutton.Text= var__main_bankerstr;
            // Deal stays enabled while a tie stake is still on.
            if (RCompareEqual(__main_tiebutton.Text, var__main_tiestr))
            {
                __main_dealbutton.Enabled= false;
            }
            
        }
        return "";
    }
    catch (Exception Other_pErr)
    {
        ShowError(Other_pErr,"_main_bankerbutton_click");
        return "";
    }
}
/// <summary>
/// Same toggle as __main_bankerbutton_click with Player and Banker swapped. Placing either stake
/// disables the other button, so at most one of the two carries a stake.
/// </summary>
string __main_playerbutton_click()
{try
    {
        if (RCompareEqual(__main_playerbutton.Text, var__main_playerstr))
        {
            __main_bankerbutton.Enabled= false;
            __main_playerbutton.MyBitmap = this.Other.GetBitmapFromString(__main_imagelist2[0]);
            __main_playerbutton.Text= __main_size.Value.ToString(cul);
            __main_chips.Text= (double.Parse(__main_chips.Text, cul) - double.Parse(__main_playerbutton.Text, cul)).ToString(cul);
            __main_dealbutton.Enabled= true;
        }
        else
        {
            __main_bankerbutton.Enabled= true;
            __main_playerbutton.MyBitmap = this.Other.GetBitmapFromString(__main_imagelist2[1]);
            __main_chips.Text= (double.Parse(__main_chips.Text, cul) + double.Parse(__main_playerbutton.Text, cul)).ToString(cul);
            __main_playerbutton.Text= var__main_playerstr;
            if (RCompareEqual(__main_tiebutton.Text, var__main_tiestr))
            {
                __main_dealbutton.Enabled= false;
            }
            
        }
        return "";
    }
    catch (Exception Other_pErr)
    {
        ShowError(Other_pErr,"_main_playerbutton_click");
        return "";
    }
}
/// <summary>
/// Toggles a tie stake of one tenth of the bet size, which does not lock out Player or Banker.
/// Example: size 100 stakes 10, taking chips from 5000 to 4990.
/// </summary>
string __main_tiebutton_click()
{try
    {
        if (RCompareEqual(__main_tiebutton.Text, var__main_tiestr))
        {
            __main_tiebutton.MyBitmap = this.Other.GetBitmapFromString(__main_imagelist2[0]);
            __main_tiebutton.Text= ((double)__main_size.Value/10).ToString(cul);
            __main_chips.Text= (double.Parse(__main_chips.Text, cul) - double.Parse(__main_tiebutton.Text, cul)).ToString(cul);
            __main_dealbutton.Enabled= true;
        }
        else
        {
            __main_tiebutton.MyBitmap = this.Other.GetBitmapFromString(__main_imagelist2[1]);
            __main_chips.Text= (double.Parse(__main_chips.Text, cul) + double.Parse(__main_tiebutton.Text, cul)).ToString(cul);
            __main_tiebutton.Text= var__main_tiestr;
            // Deal is disabled only when neither Player nor Banker holds a stake either.
            if (RCompareEqual(__main_playerbutton.Text, var__main_playerstr) && RCompareEqual(__main_bankerbutton.Text, var__main_bankerstr))
            {
                __main_dealbutton.Enabled= false;
            }
            
        }
        return "";
    }
    catch (Exception Other_pErr)
    {
        ShowError(Other_pErr,"_main_tiebutton_click");
        return "";
    }
}
/// <summary>
/// Plays one round. It locks the bet buttons, deals two cards to each side alternately, applies the
/// eight-and-nine and third-card rules, pays out through the win subs and re-enables New.
/// </summary>
string __main_dealbutton_click()
{try
    {
        __main_bankerbutton.Enabled= false;
        __main_playerbutton.Enabled= false;
        __main_tiebutton.Enabled= false;
        __main_dealbutton.Enabled= false;
        // Slots 4 and 5 take the player's first two cards, and slots 1 and 2 the banker's.
        __main_dealcard(4, ref var__main_playercount);
        // Each pause blocks the UI thread for 250 ms between cards.
        System.Threading.Thread.Sleep(250);
        __main_dealcard(1, ref var__main_bankercount);
        System.Threading.Thread.Sleep(250);
        __main_dealcard(5, ref var__main_playercount);
        System.Threading.Thread.Sleep(250);
        __main_dealcard(2, ref var__main_bankercount);
        System.Threading.Thread.Sleep(250);
        // Lets the form repaint the dealt cards before the totals are announced.
        System.Windows.Forms.Application.DoEvents();
        __main_announcecounts();
        // A two-card total of 9 or 8 ends the round at once. A player 9 beats any banker total
        // except 9, which ties, and a banker 9 beats player totals 0 to 8. The 8s are then checked
        // the same way.
        if (var__main_playercount == 9)
        {
            if (var__main_bankercount < 9)
            {
                __main_playerwins();
            }
            else
            {
                __main_tiewins();
            }
            
        }
        else if (var__main_bankercount == 9)
        {
            __main_bankerwins();
        }
        else if (var__main_playercount == 8)
        {
            if (var__main_bankercount < 8)
            {
                __main_playerwins();
            }
            else
            {
                __main_tiewins();
            }
            
        }
        else if (var__main_bankercount == 8)
        {
            __main_bankerwins();
        }
        else
        {
            // Here the player has 6 or 7 and stands. The banker then draws only on 0 to 5 and
            // otherwise stands.
            if (var__main_playercount > 5)
            {
                if (var__main_bankercount <= 5)
                {
                    __main_bankertakescard();
                    __main_announcecounts();
                }
            }
            else
            {
                // A player total of 0 to 5 draws a third card into slot 6, which also sets
                // playercard.
                this.Other.Sound(System.IO.Path.Combine(b4pdir,"PlayerCard.wav"));
                System.Threading.Thread.Sleep(1500);
                System.Windows.Forms.Application.DoEvents();
                __main_dealcard(6, ref var__main_playercount);
                // The banker draws by table lookup on the player's third card. Example: third card
                // 4 has entry 5, so a banker total of 5 draws.
                if (var__main_bankercount <= var__main_bankerrule[var__main_playercard])
                {
                    __main_bankertakescard();
                }
                __main_announcecounts();
            }
            // Totals are compared after any third cards. Example: the player's 2 + 4 = 6 stands,
            // and the banker's 3 + 2 = 5 draws a 9 to reach 4, so the player wins 6 to 4.
            if (var__main_playercount == var__main_bankercount)
            {
                __main_tiewins();
            }
            else if (var__main_playercount > var__main_bankercount)
            {
                __main_playerwins();
            }
            else
            {
                __main_bankerwins();
            }
        }
        // New is re-enabled here once the round is settled.
        __main_newbutton.Enabled= true;
        return "";
    }
    catch (Exception Other_pErr)
    {
        ShowError(Other_pErr,"_main_dealbutton_click");
        return "";
    }
}
/// <summary>
/// Plays the two totals as sound files: PlayerHas, then countN for the player total, then
/// BankerHas, then countN for the banker total, with blocking 900 ms pauses between them. Totals
/// are always 0 to 9, so count0.wav to count9.wav cover every case.
/// </summary>
string __main_announcecounts()
{try
    {
        this.Other.Sound(System.IO.Path.Combine(b4pdir,"PlayerHas.wav"));
        System.Threading.Thread.Sleep(900);
        System.Windows.Forms.Application.DoEvents();
        this.Other.Sound(System.IO.Path.Combine(b4pdir,"count" + var__main_playercount.ToString(cul) + ".wav"));
        System.Threading.Thread.Sleep(900);
        System.Windows.Forms.Application.DoEvents();
        this.Other.Sound(System.IO.Path.Combine(b4pdir,"BankerHas.wav"));
        System.Threading.Thread.Sleep(900);
        System.Windows.Forms.Application.DoEvents();
        this.Other.Sound(System.IO.Path.Combine(b4pdir,"count" + var__main_bankercount.ToString(cul) + ".wav"));
        System.Threading.Thread.Sleep(900);
        return "";
    }
    catch (Exception Other_pErr)
    {
        ShowError(Other_pErr,"_main_announcecounts");
        return "";
    }
}
/// <summary>
/// Plays the banker-card sound, pauses 1500 ms, then deals slot 3 into the banker's total.
/// </summary>
string __main_bankertakescard()
{try
    {
        this.Other.Sound(System.IO.Path.Combine(b4pdir,"BankerCard.wav"));
        System.Threading.Thread.Sleep(1500);
        System.Windows.Forms.Application.DoEvents();
        __main_dealcard(3, ref var__main_bankercount);
        return "";
    }
    catch (Exception Other_pErr)
    {
        ShowError(Other_pErr,"_main_bankertakescard");
        return "";
    }
}
/// <summary>
/// Deals deck[nextcard] into image slot i, adds its value to count modulo 10 and advances nextcard.
/// The value is index % 13 + 1, with 10 and above scored as 0. Example: index 8 scores 9; index 22
/// gives 22 % 13 + 1 = 10 and scores 0; a total of 7 plus 9 becomes 6.
/// </summary>
string __main_dealcard(int var__main_i, ref int var__main_count)
{int var__main_r=0;
    try
    {
        this.Other.Sound(System.IO.Path.Combine(b4pdir,"Deal.wav"));
        var__main_r = var__main_deck[var__main_nextcard] % 13 + 1;
        if (var__main_r > 9)
        {
            var__main_r  = 0;
        }
        // count is passed by ref, so the caller's player or banker total is updated in place.
        var__main_count = (var__main_count + var__main_r) % 10;
        if (var__main_i == 6)
        {
            // Only slot 6, the player's third card, feeds the banker's drawing rule.
            var__main_playercard = var__main_r;
        }
        ((EnhancedControls.CEnhancedImage)htControls["_" + Other.FixRuntimeControlName(var__main_imstr + var__main_i.ToString(cul), "main").ToLower(cul)]).MyBitmap = this.Other.GetBitmapFromString(__main_imagelist1[var__main_deck[var__main_nextcard]]);
        ((EnhancedControls.CEnhancedImage)htControls["_" + Other.FixRuntimeControlName(var__main_imstr + var__main_i.ToString(cul), "main").ToLower(cul)]).Visible = true;
        ((EnhancedControls.CEnhancedImage)htControls["_" + Other.FixRuntimeControlName(var__main_imstr + var__main_i.ToString(cul), "main").ToLower(cul)]).BringToFront();
        // A round uses at most six cards, and each shuffle resets nextcard to 0.
        var__main_nextcard++;
        System.Windows.Forms.Application.DoEvents();
        return "";
    }
    catch (Exception Other_pErr)
    {
        ShowError(Other_pErr,"_main_dealcard");
        return "";
    }
}
/// <summary>
/// Records P in the history and pays a player stake at double, stake included. It then resets the
/// tie button, so a tie stake is lost and not returned later. With no player stake, all bets are
/// cleared instead. Example: a stake of 100 shows 200 on the button and adds 200 to chips.
/// </summary>
string __main_playerwins()
{try
    {
        this.Other.Sound(System.IO.Path.Combine(b4pdir,"PlayerWins.wav"));
        __main_updatehistory("P");
        // IsNumber on the button text tells a stake apart from the idle caption.
        if (this.Other.IsNumber(__main_playerbutton.Text))
        {
            __main_playerbutton.Text= (double.Parse(__main_playerbutton.Text, cul) * 2).ToString(cul);
            __main_chips.Text= (double.Parse(__main_chips.Text, cul) + double.Parse(__main_playerbutton.Text, cul)).ToString(cul);
            __main_tiebutton.MyBitmap = this.Other.GetBitmapFromString(__main_imagelist2[1]);
            __main_tiebutton.Text= var__main_tiestr;
        }
        else
        {
            __main_clearbets();
        }
        return "";
    }
    catch (Exception Other_pErr)
    {
        ShowError(Other_pErr,"_main_playerwins");
        return "";
    }
}
string __main_bankerwins()
{try
    {
        this.Other.Sound(System.IO.Path.Combine(b4pdir,"BankerWins.wav"));
        __main_updatehistory("B");
        if (this.Other.IsNumber(__main_bankerbutton.Text))
        {
            // A banker win on a total of 6 pays only half the stake as profit. Example: a stake of
            // 100 returns 150 on a 6 and 200 on any other total.
            if (var__main_bankercount == 6)
            {
                __main_bankerbutton.Text= (double.Parse(__main_bankerbutton.Text, cul) * 3 / 2).ToString(cul);
            }
            else
            {
                __main_bankerbutton.Text= (double.Parse(__main_bankerbutton.Text, cul) * 2).ToString(cul);
            }
            __main_chips.Text= (double.Parse(__main_chips.Text, cul) + double.Parse(__main_bankerbutton.Text, cul)).ToString(cul);
            __main_tiebutton.MyBitmap = this.Other.GetBitmapFromString(__main_imagelist2[1]);
            __main_tiebutton.Text= var__main_tiestr;
        }
        else
        {
            __main_clearbets();
        }
        return "";
    }
    catch (Exception Other_pErr)
    {
        ShowError(Other_pErr,"_main_bankerwins");
        return "";
    }
}
/// <summary>
/// Pays a tie bet at ten times the tie stake, which includes the stake. Example: a tie stake of 10
/// returns 100. A player or banker stake is handed back unchanged as well.
/// </summary>
string __main_tiewins()
{try
    {
        this.Other.Sound(System.IO.Path.Combine(b4pdir,"TieWins.wav"));
        __main_updatehistory("T");
        if (this.Other.IsNumber(__main_tiebutton.Text))
        {
            __main_tiebutton.Text= (double.Parse(__main_tiebutton.Text, cul) * 10).ToString(cul);
            __main_chips.Text= (double.Parse(__main_chips.Text, cul) + double.Parse(__main_tiebutton.Text, cul)).ToString(cul);
        }
        // Player and Banker stakes are never both set, so at most one of them is handed back.
        if (this.Other.IsNumber(__main_playerbutton.Text))
        {
            __main_chips.Text= (double.Parse(__main_chips.Text, cul) + double.Parse(__main_playerbutton.Text, cul)).ToString(cul);
        }
        else if (this.Other.IsNumber(__main_bankerbutton.Text))
        {
            __main_chips.Text= (double.Parse(__main_chips.Text, cul) + double.Parse(__main_bankerbutton.Text, cul)).ToString(cul);
        }
        return "";
    }
    catch (Exception Other_pErr)
    {
        ShowError(Other_pErr,"_main_tiewins");
        return "";
    }
}
/// <summary>
/// Restores the idle bitmap and caption on all three bet buttons. Any stake still shown on them is
/// discarded, so callers settle chips before calling this.
/// </summary>
string __main_clearbets()
{try
    {
        __main_bankerbutton.MyBitmap = this.Other.GetBitmapFromString(__main_imagelist2[1]);
        __main_playerbutton.MyBitmap = this.Other.GetBitmapFromString(__main_imagelist2[1]);
        __main_tiebutton.MyBitmap = this.Other.GetBitmapFromString(__main_imagelist2[1]);
        __main_bankerbutton.Text= var__main_bankerstr;
        __main_playerbutton.Text= var__main_playerstr;
        __main_tiebutton.Text= var__main_tiestr;
        return "";
    }
    catch (Exception Other_pErr)
    {
        ShowError(Other_pErr,"_main_clearbets");
        return "";
    }
}
/// <summary>
/// Adds P, B or T at the top of the history list and keeps at most 15 entries. Example: with 15
/// items, the oldest at index 14 is removed first, so the count stays at 15.
/// </summary>
string __main_updatehistory(string var__main_name)
{try
    {
        if (__main_history.Items.Count == 15)
        {
            __main_history.selectionEvent=false;
            __main_history.Items.RemoveAt(14);
            __main_history.selectionEvent=true;
        }
        __main_history.Items.Insert(0, var__main_name);
        return "";
    }
    catch (Exception Other_pErr)
    {
        ShowError(Other_pErr,"_main_updatehistory");
        return "";
    }
}
/// <summary>
/// Toggles the help page. The first press loads the help HTML from b4pdir and brings the browser to
/// the front; the next press hides the browser without navigating away.
/// </summary>
string __main_helpbutton_click()
{try
    {
        if (!var__main_help)
        {
            __main_browser.Navigate(b4pdir + "/Punto 2000.html");
            __main_browser.BringToFront();
            __main_browser.Visible= true;
            // The help button is raised above the browser so it stays clickable to close the page.
            __main_helpbutton.BringToFront();
            var__main_help = true;
        }
        else
        {
            __main_browser.Visible= false;
            var__main_help = false;
        }
        return "";
    }
    catch (Exception Other_pErr)
    {
        ShowError(Other_pErr,"_main_helpbutton_click");
        return "";
    }
}
        /// <summary>
        /// Delegate shapes for registered subs, by number of string arguments; initialize uses only
        /// del0 and del1.
        /// </summary>
        public delegate string del0();
        public delegate string del1(string a);
        public delegate string del2(string a,string b);
        public delegate string del3(string a,string b,string c);
/// <summary>
/// Registers every sub in htSubs, then creates the form and each control at fixed pixel positions,
/// adds it to the form and records it in htControls. It is called once from the constructor, and a
/// second call would throw on the duplicate Hashtable keys.
/// </summary>
private void initialize()
{
    htSubs.Add("__main_helpbutton_click",new del0(__main_helpbutton_click));
    htSubs.Add("__main_updatehistory",new del1(__main_updatehistory));
    htSubs.Add("__main_clearbets",new del0(__main_clearbets));
    htSubs.Add("__main_tiewins",new del0(__main_tiewins));
    htSubs.Add("__main_bankerwins",new del0(__main_bankerwins));
    htSubs.Add("__main_playerwins",new del0(__main_playerwins));
    htSubs.Add("__main_bankertakescard",new del0(__main_bankertakescard));
    htSubs.Add("__main_announcecounts",new del0(__main_announcecounts));
    htSubs.Add("__main_dealbutton_click",new del0(__main_dealbutton_click));
    htSubs.Add("__main_tiebutton_click",new del0(__main_tiebutton_click));
    htSubs.Add("__main_playerbutton_click",new del0(__main_playerbutton_click));
    htSubs.Add("__main_bankerbutton_click",new del0(__main_bankerbutton_click));
    htSubs.Add("__main_newbutton_click",new del0(__main_newbutton_click));
    htSubs.Add("__main_cleartable",new del0(__main_cleartable));
    htSubs.Add("__main_loaddeck",new del0(__main_loaddeck));
    htSubs.Add("__main_punto2000form_close",new del0(__main_punto2000form_close));
    htSubs.Add("__main_app_start",new del0(__main_app_start));
    __main_punto2000form = new EnhancedControls.CEnhancedForm(this);
        __main_punto2000form.name="__main_punto2000form";
        __main_punto2000form.Text="Punto 2000";
        __main_punto2000form.BackColor = Color.FromArgb(-16744448);
        // Paints the form's drawing surface with its background color when the form is created.
        __main_punto2000form.graphics.FillRectangle(new SolidBrush(__main_punto2000form.BackColor),0,0,__main_punto2000form.Width,__main_punto2000form.Height);
        __main_punto2000form.AddEvents();
        htControls.Add("__main_punto2000form",__main_punto2000form);/* EnhancedControls added with type: Form */
    __main_size = new EnhancedControls.CEnhancedNumUpDown(this);
        __main_size.name="__main_size";
        __main_size.Left=152;
        __main_size.Top=246;
        __main_size.Width=53;
        // Maximum 500 and a starting value of 100. __main_app_start then adds the step and minimum
        // of 50 and restores the saved value.
        __main_size.Maximum= new decimal(500);
        __main_size.Value= new decimal(100);
        __main_size.BackColor = Color.FromArgb(-1);
        __main_size.Enabled=true;
        __main_size.Visible=true;
        __main_size.AddEvents();
        __main_punto2000form.Controls.Add(__main_size);
        htControls.Add("__main_size",__main_size);/* EnhancedControls added with type: Control */
    __main_label1 = new EnhancedControls.CEnhancedLabel(this);
        __main_label1.name="__main_label1";
        __main_label1.Left=98;
        __main_label1.Top=248;
        __main_label1.Width=55;
        __main_label1.Height=20;
        __main_label1.Text="Bet size";
        __main_label1.BackColor = Color.FromArgb(-16744448);
        __main_label1.ForeColor = Color.FromArgb(-256);
        __main_label1.MyEnabled=true;
        __main_label1.Visible=true;
        __main_label1.Transparent=false;
        __main_label1.Font = new Font(__main_label1.Font.Name, 10, __main_label1.Font.Style);
        __main_punto2000form.Controls.Add(__main_label1);
        htControls.Add("__main_label1",__main_label1);/* EnhancedControls added with type: Control */
    __main_history = new EnhancedControls.CEnhancedListBox(this);
        __main_history.name="__main_history";
        __main_history.Left=215;
        __main_history.Top=18;
        __main_history.Width=20;
        __main_history.Height=241;
        __main_history.Text="";
        __main_history.BackColor = Color.FromArgb(-16777216);
        __main_history.ForeColor = Color.FromArgb(-65536);
        // Kept disabled, so the list only displays results and cannot be clicked.
        __main_history.Enabled=false;
        __main_history.Visible=true;
        __main_history.Font = new Font(__main_history.Font.Name, 9, __main_history.Font.Style);
        __main_punto2000form.Controls.Add(__main_history);
        htControls.Add("__main_history",__main_history);/* EnhancedControls added with type: Control */
        __main_history.AddEvents();
    __main_dealbutton = new EnhancedControls.CEnhancedButton(this);
        __main_dealbutton.name="__main_dealbutton";
        __main_dealbutton.Left=50;
        __main_dealbutton.Top=235;
        __main_dealbutton.Width=41;
        __main_dealbutton.Height=25;
        __main_dealbutton.Text="Deal";
        __main_dealbutton.BackColor = Color.FromArgb(-2830136);
        __main_dealbutton.ForeColor = Color.FromArgb(-16777216);
        // Deal starts disabled and is enabled by the first stake placed.
        __main_dealbutton.Enabled=false;
        __main_dealbutton.Visible=true;
        __main_dealbutton.Font = new Font(__main_dealbutton.Font.Name, 10, __main_dealbutton.Font.Style);
        __main_dealbutton.AddEvents();
        __main_punto2000form.Controls.Add(__main_dealbutton);
        htControls.Add("__main_dealbutton",__main_dealbutton);/* EnhancedControls added with type: Control */
    __main_image6 = new EnhancedControls.CEnhancedImage(this);
        __main_image6.name="__main_image6";
        __main_image6.Left=70;
        __main_image6.Top=95;
        __main_image6.Width=60;
        __main_image6.Height=84;
        __main_image6.BackColor = Color.FromArgb(-657956);
        __main_image6.Enabled=false;
        __main_image6.Visible=false;
        __main_image6.MyImageMode="cCenterImage";
        __main_image6.AddEvents();
        __main_punto2000form.Controls.Add(__main_image6);
        htControls.Add("__main_image6",__main_image6);/* EnhancedControls added with type: Control */
    __main_image5 = new EnhancedControls.CEnhancedImage(this);
        __main_image5.name="__main_image5";
        __main_image5.Left=40;
        __main_image5.Top=95;
        __main_image5.Width=60;
        __main_image5.Height=84;
        __main_image5.BackColor = Color.FromArgb(-657956);
        __main_image5.Enabled=false;
        __main_image5.Visible=false;
        __main_image5.MyImageMode="cCenterImage";
        __main_image5.AddEvents();
        __main_punto2000form.Controls.Add(__main_image5);
        htControls.Add("__main_image5",__main_image5);/* EnhancedControls added with type: Control */
    __main_image4 = new EnhancedControls.CEnhancedImage(this);
        __main_image4.name="__main_image4";
        __main_image4.Left=10;
        __main_image4.Top=95;
        __main_image4.Width=60;
        __main_image4.Height=84;
        __main_image4.BackColor = Color.FromArgb(-657956);
        __main_image4.Enabled=false;
        __main_image4.Visible=false;
        __main_image4.MyImageMode="cCenterImage";
        __main_image4.AddEvents();
        __main_punto2000form.Controls.Add(__main_image4);
        htControls.Add("__main_image4",__main_image4);/* EnhancedControls added with type: Control */
    __main_tiebutton = new EnhancedControls.CEnhancedImageButton(this);
        __main_tiebutton.name="__main_tiebutton";
        __main_tiebutton.Left=145;
        __main_tiebutton.Top=186;
        __main_tiebutton.Width=58;
        __main_tiebutton.Height=58;
        __main_tiebutton.Text="Tie";
        __main_tiebutton.BackColor = Color.FromArgb(-16744448);
        __main_tiebutton.ForeColor = Color.FromArgb(-256);
        __main_tiebutton.imageMode="cCenterImage";
        __main_tiebutton.Transparent=false;
        __main_tiebutton.Enabled=false;
        __main_tiebutton.Visible=true;
        __main_tiebutton.Font = new Font(__main_tiebutton.Font.Name, 10, __main_tiebutton.Font.Style);
        __main_tiebutton.AddEvents();
        __main_punto2000form.Controls.Add(__main_tiebutton);
        htControls.Add("__main_tiebutton",__main_tiebutton);/* EnhancedControls added with type: Control */
    // This panel is one pixel larger on each side than the tie button and is added after it. In a
    // WinForms Controls collection later controls sit behind earlier ones, so the panel shows as a
    // frame around the button; panel1 and panel2 frame Banker and Player the same way.
    __main_panel3 = new EnhancedControls.CEnhancedPanel(this);
        __main_panel3.name="__main_panel3";
        __main_panel3.Left=144;
        __main_panel3.Top=185;
        __main_panel3.Width=60;
        __main_panel3.Height=60;
        __main_panel3.BackColor = Color.FromArgb(-1);
        __main_panel3.Enabled=true;
        __main_panel3.Visible=true;
        __main_panel3.AddEvents();
        __main_punto2000form.Controls.Add(__main_panel3);
        htControls.Add("__main_panel3",__main_panel3);/* EnhancedControls added with type: Control */
    __main_newbutton = new EnhancedControls.CEnhancedButton(this);
        __main_newbutton.name="__main_newbutton";
        __main_newbutton.Left=50;
        __main_newbutton.Top=200;
        __main_newbutton.Width=40;
        __main_newbutton.Height=25;
        __main_newbutton.Text="New";
        __main_newbutton.BackColor = Color.FromArgb(-2830136);
        __main_newbutton.ForeColor = Color.FromArgb(-16777216);
        __main_newbutton.Enabled=true;
        __main_newbutton.Visible=true;
        __main_newbutton.Font = new Font(__main_newbutton.Font.Name, 10, __main_newbutton.Font.Style);
        __main_newbutton.AddEvents();
        __main_punto2000form.Controls.Add(__main_newbutton);
        htControls.Add("__main_newbutton",__main_newbutton);/* EnhancedControls added with type: Control */
    __main_chips = new EnhancedControls.CEnhancedLabel(this);
        __main_chips.name="__main_chips";
        __main_chips.Left=100;
        __main_chips.Top=210;
        __main_chips.Width=40;
        __main_chips.Height=20;
        // Placeholder balance; __main_app_start replaces it with the saved or default chips.
        __main_chips.Text="5000";
        __main_chips.BackColor = Color.FromArgb(-16744448);
        __main_chips.ForeColor = Color.FromArgb(-256);
        __main_chips.MyEnabled=true;
        __main_chips.Visible=true;
        __main_chips.Transparent=false;
        __main_chips.Font = new Font(__main_chips.Font.Name, 10, __main_chips.Font.Style);
        __main_punto2000form.Controls.Add(__main_chips);
        htControls.Add("__main_chips",__main_chips);/* EnhancedControls added with type: Control */
    __main_label15 = new EnhancedControls.CEnhancedLabel(this);
        __main_label15.name="__main_label15";
        __main_label15.Left=100;
        __main_label15.Top=190;
        __main_label15.Width=40;
        __main_label15.Height=20;
        __main_label15.Text="Chips";
        __main_label15.BackColor = Color.FromArgb(-16744448);
        __main_label15.ForeColor = Color.FromArgb(-256);
        __main_label15.MyEnabled=true;
        __main_label15.Visible=true;
        __main_label15.Transparent=false;
        __main_label15.Font = new Font(__main_label15.Font.Name, 10, __main_label15.Font.Style);
        __main_punto2000form.Controls.Add(__main_label15);
        htControls.Add("__main_label15",__main_label15);/* EnhancedControls added with type: Control */
    __main_helpbutton = new EnhancedControls.CEnhancedImageButton(this);
        __main_helpbutton.name="__main_helpbutton";
        __main_helpbutton.Left=1;
        __main_helpbutton.Top=235;
        __main_helpbutton.Width=32;
        __main_helpbutton.Height=32;
        __main_helpbutton.Text="";
        __main_helpbutton.BackColor = Color.FromArgb(-2830136);
        __main_helpbutton.ForeColor = Color.FromArgb(-16777216);
        __main_helpbutton.imageMode="cCenterImage";
        __main_helpbutton.Transparent=true;
        __main_helpbutton.Enabled=true;
        __main_helpbutton.Visible=true;
        // The help icon comes from an embedded resource rather than from a file in b4pdir.
        __main_helpbutton.MyBitmap = this.Other.GetBitmapFromResource("b4p.help_32.png");
        __main_helpbutton.Font = new Font(__main_helpbutton.Font.Name, 9, __main_helpbutton.Font.Style);
        __main_helpbutton.AddEvents();
        __main_punto2000form.Controls.Add(__main_helpbutton);
        htControls.Add("__main_helpbutton",__main_helpbutton);/* EnhancedControls added with type: Control */
    __main_playerbutton = new EnhancedControls.CEnhancedImageButton(this);
        __main_playerbutton.name="__main_playerbutton";
        __main_playerbutton.Left=145;
        __main_playerbutton.Top=96;
        __main_playerbutton.Width=58;
        __main_playerbutton.Height=58;
        __main_playerbutton.Text="Player";
        __main_playerbutton.BackColor = Color.FromArgb(-16744448);
        __main_playerbutton.ForeColor = Color.FromArgb(-256);
        __main_playerbutton.imageMode="cCenterImage";
        __main_playerbutton.Transparent=false;
        // Player, Banker and Tie start disabled, and __main_newbutton_click enables them.
        __main_playerbutton.Enabled=false;
        __main_playerbutton.Visible=true;
        __main_playerbutton.Font = new Font(__main_playerbutton.Font.Name, 10, __main_playerbutton.Font.Style);
        __main_playerbutton.AddEvents();
        __main_punto2000form.Controls.Add(__main_playerbutton);
        htControls.Add("__main_playerbutton",__main_playerbutton);/* EnhancedControls added with type: Control */
    __main_bankerbutton = new EnhancedControls.CEnhancedImageButton(this);
        __main_bankerbutton.name="__main_bankerbutton";
        __main_bankerbutton.Left=145;
        __main_bankerbutton.Top=6;
        __main_bankerbutton.Width=58;
        __main_bankerbutton.Height=58;
        __main_bankerbutton.Text="Banker";
        __main_bankerbutton.BackColor = Color.FromArgb(-16744448);
        __main_bankerbutton.ForeColor = Color.FromArgb(-256);
        __main_bankerbutton.imageMode="cCenterImage";
        __main_bankerbutton.Transparent=false;
        __main_bankerbutton.Enabled=false;
        __main_bankerbutton.Visible=true;
        __main_bankerbutton.Font = new Font(__main_bankerbutton.Font.Name, 10, __main_bankerbutton.Font.Style);
        __main_bankerbutton.AddEvents();
        __main_punto2000form.Controls.Add(__main_bankerbutton);
        htControls.Add("__main_bankerbutton",__main_bankerbutton);/* EnhancedControls added with type: Control */
    __main_panel1 = new EnhancedControls.CEnhancedPanel(this);
        __main_panel1.name="__main_panel1";
        __main_panel1.Left=144;
        __main_panel1.Top=5;
        __main_panel1.Width=60;
        __main_panel1.Height=60;
        __main_panel1.BackColor = Color.FromArgb(-1);
        __main_panel1.Enabled=true;
        __main_panel1.Visible=true;
        __main_panel1.AddEvents();
        __main_punto2000form.Controls.Add(__main_panel1);
        htControls.Add("__main_panel1",__main_panel1);/* EnhancedControls added with type: Control */
    __main_image3 = new EnhancedControls.CEnhancedImage(this);
        __main_image3.name="__main_image3";
        __main_image3.Left=70;
        __main_image3.Top=5;
        __main_image3.Width=60;
        __main_image3.Height=84;
        __main_image3.BackColor = Color.FromArgb(-657956);
        __main_image3.Enabled=false;
        __main_image3.Visible=false;
        __main_image3.MyImageMode="cCenterImage";
        __main_image3.AddEvents();
        __main_punto2000form.Controls.Add(__main_image3);
        htControls.Add("__main_image3",__main_image3);/* EnhancedControls added with type: Control */
    __main_image2 = new EnhancedControls.CEnhancedImage(this);
        __main_image2.name="__main_image2";
        __main_image2.Left=40;
        __main_image2.Top=5;
        __main_image2.Width=60;
        __main_image2.Height=84;
        __main_image2.BackColor = Color.FromArgb(-657956);
        __main_image2.Enabled=false;
        __main_image2.Visible=false;
        __main_image2.MyImageMode="cCenterImage";
        __main_image2.AddEvents();
        __main_punto2000form.Controls.Add(__main_image2);
        htControls.Add("__main_image2",__main_image2);/* EnhancedControls added with type: Control */
    __main_image1 = new EnhancedControls.CEnhancedImage(this);
        __main_image1.name="__main_image1";
        __main_image1.Left=10;
        __main_image1.Top=5;
        __main_image1.Width=60;
        __main_image1.Height=84;
        __main_image1.BackColor = Color.FromArgb(-657956);
        __main_image1.Enabled=false;
        __main_image1.Visible=false;
        __main_image1.MyImageMode="cCenterImage";
        __main_image1.AddEvents();
        __main_punto2000form.Controls.Add(__main_image1);
        htControls.Add("__main_image1",__main_image1);/* EnhancedControls added with type: Control */
    // Stays empty until __main_loaddeck fills it.
    __main_imagelist1 = new ArrayList();
        htControls.Add("__main_imagelist1",__main_imagelist1);
    __main_imagelist2 = new ArrayList();
        // Index 0 is the chip bitmap shown on a button that holds a stake, and index 1 the empty
        // bitmap used for idle buttons.
        __main_imagelist2.Add(this.Other.GetBitmapFromResource("b4p.Chip.png"));
        __main_imagelist2.Add(this.Other.GetBitmapFromResource("b4p.NoChip.png"));
        htControls.Add("__main_imagelist2",__main_imagelist2);
    __main_panel2 = new EnhancedControls.CEnhancedPanel(this);
        __main_panel2.name="__main_panel2";
        __main_panel2.Left=144;
        __main_panel2.Top=95;
        __main_panel2.Width=60;
        __main_panel2.Height=60;
        __main_panel2.BackColor = Color.FromArgb(-1);
        __main_panel2.Enabled=true;
        __main_panel2.Visible=true;
        __main_panel2.AddEvents();
        __main_punto2000form.Controls.Add(__main_panel2);
        htControls.Add("__main_panel2",__main_panel2);/* EnhancedControls added with type: Control */
}
    }
}
