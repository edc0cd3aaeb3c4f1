/*
 * Keeps the runtime's shared pieces: a table of controls keyed by lower-case names,
 * CEnhancedObject, which finds those controls and attaches control events to the del0 subs held in
 * b4p.htSubs, and Other's helpers for strings, numbers, bitmaps and sound. Three stream wrappers
 * share IStream, so code holding them by that interface can close any of them. CCompareNumbers
 * orders values by number rather than as text.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace Dbasic
{
    /// <summary>
    /// The program's controls and objects, keyed by their lower-case names such as "__main_size".
    /// </summary>
    public class CHtControls : Hashtable
    {
    }

    /// <summary>
    /// Names of the runtime objects, and the wiring of control events to the subs in htSubs.
    /// </summary>
    public class CEnhancedObject
    {
        private b4p b4p;
        public Hashtable htObjectNames = new Hashtable();

        public CEnhancedObject(b4p b4p)
        {
            this.b4p = b4p;
        }
        /// <summary>
        /// Example: ("main", "Punto2000Form") gives htControls["__main_punto2000form"].
        /// </summary>
        public object GetControlStringOrRef(string module, string name)
        {
            // FixRuntimeControlName gives "_main_name", and one more "_" is added in front. The
            // key is lower-cased with b4p.cul, so any casing of the name finds the control. An
            // absent name yields null from the Hashtable.
            return b4p.htControls["_" + Other.FixRuntimeControlName(name, module).ToLower(b4p.cul)];
        }
        /// <summary>
        /// Attaches every sub that htSubs holds under name + "_" + event to that event of the control.
        /// </summary>
        public void AddEvents(Control control, string name)
        {
            // Only these four events are tried. For a control named "x" whose only sub is
            // "x_click", just Click is attached, and subs for other event names are ignored here.
            foreach (string eventName in new string[] {"click", "close", "selectionchanged", "valuechanged"})
            {
                if (b4p.htSubs.Contains(name + "_" + eventName))
                    AddRunTimeEvent(control, name, eventName, name + "_" + eventName);
            }
        }
        public void AddRunTimeEvent(object obj, string name, string eventName, string subName)
        {
            // The delegate is read once, when the event is attached, so replacing the entry in
            // htSubs later does not change a handler already in place.
            b4p.del0 sub = (b4p.del0)b4p.htSubs[subName];
            EventHandler handler = delegate { sub(); };
            // The name is lower-cased, so "Click" and "CLICK" both match. Any name other than
            // these three falls to default and attaches Click, so obj must then be a Control.
            switch (eventName.ToLower(b4p.cul))
            {
                case "close":
                    ((Form)obj).FormClosing += delegate { sub(); };
                    break;
                case "selectionchanged":
                    ((ListBox)obj).SelectedIndexChanged += handler;
                    break;
                case "valuechanged":
                    ((NumericUpDown)obj).ValueChanged += handler;
                    break;
                default:
                    ((Control)obj).Click += handler;
                    break;
            }
        }
    }

    public class Other
    {
        public Other(b4p b4p)
        {
        }
        public string SubString(string s, int start, int count)
        {
            // The substring is not clamped, so a start plus count past the end of s throws
            // ArgumentOutOfRangeException.
            return s.Substring(start, count);
        }
        /// <summary>
        /// Example: ("Image3", "main") gives "_main_Image3"; callers add "_" and lower-case it.
        /// </summary>
        public static string FixRuntimeControlName(string name, string module)
        {
            return "_" + module + "_" + name;
        }
        public bool IsNumber(string s)
        {
            double d;
            // NumberStyles.Float allows surrounding spaces, a sign, the culture's decimal point
            // and an exponent, but not thousands separators, so "1,000" is not a number under a
            // culture that uses "." as its decimal point.
            return double.TryParse(s, NumberStyles.Float, b4p.cul, out d);
        }
        public Bitmap GetBitmapFromString(object o)
        {
            // A Bitmap is returned as the same instance. Anything else must be a string path, and
            // any other type throws InvalidCastException.
            if (o is Bitmap)
                return (Bitmap)o;
            return new Bitmap((string)o);
        }
        public Bitmap GetBitmapFromResource(string name)
        {
            // The name must match the manifest resource name exactly, case included.
            return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream(name));
        }
        /// <summary>
        /// Starts the WAV file and returns at once.
        /// </summary>
        public void Sound(string path)
        {
            new System.Media.SoundPlayer(path).Play();
        }
    }

    /// <summary>
    /// Close is the only member, and each stream class below already has it through its base type.
    /// </summary>
    public interface IStream
    {
        void Close();
    }

    public class CStreamReader : StreamReader, IStream
    {
        public CStreamReader(string path, Encoding e) : base(path, e)
        {
        }
    }

    public class CStreamWriter : StreamWriter, IStream
    {
        public CStreamWriter(string path, bool append, Encoding e) : base(path, append, e)
        {
        }
    }

    public class CStreamRandom : FileStream, IStream
    {
        public CStreamRandom(string path, FileMode mode, FileAccess access) : base(path, mode, access)
        {
        }
    }

    public class CCompareNumbers : IComparer
    {
        public int Compare(object x, object y)
        {
            // Both values are parsed as doubles through ToString, so "10" sorts after "9", the
            // reverse of text order. A value that does not parse throws FormatException.
            return double.Parse(x.ToString(), b4p.cul).CompareTo(double.Parse(y.ToString(), b4p.cul));
        }
    }
}
