/*
 * Holds one hotkey definition as a mutable value type: a name, an id, two timing values, two
 * processing-method codes, up to five key codes and two flags. The constructor fills every
 * property, and the == and != operators compare them all, so two definitions match only when every
 * member is equal.
 */
namespace KeyboardHookNet
{
    public struct HotKeyInfo
    {
        /// <summary>
        /// Only key1 is required; key2 to key5 default to 0 and isLocal to false, so a single-key
        /// hotkey can pass just key1.
        /// </summary>
        public HotKeyInfo(
            string name,
            bool unifiedLeftAndRightFunctionKeys,
            int id, int intervalTime, int longPressTime, int processingMethod, int waitProcessingMethod,
            int key1,
            int key2 = 0, int key3 = 0, int key4 = 0, int key5 = 0,
            bool isLocal = false)
        {
            this.name                         = name;
            this.unifiedLeftAndRightFunctionKeys = unifiedLeftAndRightFunctionKeys;
            this.id                           = id;
            this.intervalTime                 = intervalTime;
            this.longPressTime                = longPressTime;
            this.processingMethod             = processingMethod;
            this.waitProcessingMethod         = waitProcessingMethod;
            this.key1                         = key1;
            this.key2                         = key2;
            this.key3                         = key3;
            this.key4                         = key4;
            this.key5                         = key5;
            this.isLocal                      = isLocal;
        }

        /// <summary>
        /// Compares all thirteen members. The name is compared by string contents, so two
        /// separately built but identical names still match. For example, two definitions that
        /// differ only in key5 (0 against 65) are unequal.
        /// </summary>
        public static bool operator ==(HotKeyInfo hotKeyInfoR, HotKeyInfo hotKeyInfoL)
        {
            return hotKeyInfoR.name == hotKeyInfoL.name
                && hotKeyInfoR.unifiedLeftAndRightFunctionKeys == hotKeyInfoL.unifiedLeftAndRightFunctionKeys
                && hotKeyInfoR.id == hotKeyInfoL.id
                && hotKeyInfoR.intervalTime == hotKeyInfoL.intervalTime
                && hotKeyInfoR.longPressTime == hotKeyInfoL.longPressTime
                && hotKeyInfoR.processingMethod == hotKeyInfoL.processingMethod
                && hotKeyInfoR.waitProcessingMethod == hotKeyInfoL.waitProcessingMethod
                && hotKeyInfoR.key1 == hotKeyInfoL.key1
                && hotKeyInfoR.key2 == hotKeyInfoL.key2
                && hotKeyInfoR.key3 == hotKeyInfoL.key3
                && hotKeyInfoR.key4 == hotKeyInfoL.key4
                && hotKeyInfoR.key5 == hotKeyInfoL.key5
                && hotKeyInfoR.isLocal == hotKeyInfoL.isLocal;
        }

        /// <summary>
        /// Defined as the negation of == so the two operators can never disagree.
        /// </summary>
        public static bool operator !=(HotKeyInfo hotKeyInfoR, HotKeyInfo hotKeyInfoL)
        {
            return !(hotKeyInfoR == hotKeyInfoL);
        }

        /// <summary>
        /// Because this is a struct, setting a property on a copy, such as an element read out of a
        /// list, leaves the stored original unchanged.
        /// </summary>
        public string name
        {
            get;
            set;
        }
        public int id
        {
            get;
            set;
        }
        public int intervalTime
        {
            get;
            set;
        }
        public int longPressTime
        {
            get;
            set;
        }
        public int processingMethod
        {
            get;
            set;
        }
        public int waitProcessingMethod
        {
            get;
            set;
        }
        /// <summary>
        /// Key codes are stored as plain ints without any range check; unused slots hold 0 when
        /// they are left to the constructor defaults.
        /// </summary>
        public int key1
        {
            get;
            set;
        }
        public int key2
        {
            get;
            set;
        }
        public int key3
        {
            get;
            set;
        }
        public int key4
        {
            get;
            set;
        }
        public int key5
        {
            get;
            set;
        }
        public bool unifiedLeftAndRightFunctionKeys
        {
            get;
            set;
        }
        public bool isLocal
        {
            get;
            set;
        }
    }
}
