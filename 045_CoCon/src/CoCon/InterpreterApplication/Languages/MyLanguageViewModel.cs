/*
 * Represents one entry of the user's language list: a name and a code text that may never be null
 * or empty, plus a grid selection flag.
 */
using System;
using Caliburn.Micro;

namespace CoCon.InterpreterApplication.Languages
{
    public class MyLanguageViewModel : PropertyChangedBase
    {
        private string _name;
        private string _displayText;

        public MyLanguageViewModel()
        {
            // Placeholder values make both properties non-empty from construction on.
            _name = "Language";
            _displayText = "lang";
        }

        public string Name
        {
            get { return _name; }
            set
            {
                // A null or empty value throws and keeps the previous value. Neither setter raises
                // change notifications.
                if (string.IsNullOrEmpty(value))
                {
                    throw new System.Exception("No empty value allowed");
                }
                _name = value;
            }
        }

        public string DisplayText
        {
            get { return _displayText; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new System.Exception("No empty value allowed");
                }
                _displayText = value;
            }
        }

        public bool IsSelected { get; set; }
    }
}
