/*
 * Records an object through a weak reference, so tracking does not keep it alive, together with
 * when it was added and the class found a few frames up the call stack. IsAlive and ToString
 * report whether the object still exists.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace DorsaVo.Common.Services
{
    internal class TrackItem
    {
        internal TrackItem(object reference)
        {
            Reference = new WeakReference(reference);
            TimeAdded = DateTime.Now;
            AddedBy = GetCallingClass();
        }

        internal WeakReference Reference
        {
            get;
            set;
        }

        internal DateTime TimeAdded
        {
            get;
            set;
        }

        internal string AddedBy
        {
            get;
            set;
        }

        internal bool IsAlive
        {
            get { return Reference.IsAlive; }
        }

        private static string GetCallingClass()
        {
            string result = "Unknown";

            MethodBase methodBase = null;

            // Frame 0 is this method and frame 1 the constructor, so frame 4 is three calls above
            // the code creating the item. A shallower stack leaves the result as Unknown.
            StackFrame frame = new StackFrame(4, true);

            if (frame != null)
            {
                methodBase = frame.GetMethod();

                if (methodBase != null)
                    result = methodBase.ReflectedType.Name;
            }

            return result;
        }

        public override string ToString()
        {
            string target = null;

            if (Reference.IsAlive)
                target = Reference.Target.ToString();
            else
                target = "WeakReference has expired";

            return string.Format("{0} - {1}  Added by:{2}", TimeAdded.ToString(), target, AddedBy);
        }
    }
}
