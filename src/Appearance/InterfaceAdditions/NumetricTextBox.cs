/*
 * A TextBox that accepts only the digits 0–9. Typing, including the space bar, is blocked when the
 * text it would produce contains anything else. Pasted strings are stripped of non-digits before
 * insertion.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace GalviVik.Appearance.InterfaceAdditions
{
    public class NumetricTextBox : TextBox
    {
        public NumetricTextBox()
        {
            DataObject.AddPastingHandler(this, Pasting);
        }
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            // WPF text boxes don't raise PreviewTextInput for the space bar, so it is checked
            // here. A space is never a digit, so the key is always blocked.
            if (e.Key == Key.Space)
            {
                if (TextWork.IsValidInput(GetText(" "), "0123456789") is false)
                {
                    e.Handled = true;
                }
            }
        }
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            base.OnPreviewTextInput(e);
            // The whole predicted text is checked, so if Text already holds a non-digit set from
            // code, every typed character is rejected.
            if (TextWork.IsValidInput(GetText(e.Text), "0123456789") is false)
            {
                e.Handled = true;
            }
        }
        private void Pasting(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                String Text = (String)e.DataObject.GetData(typeof(String));
                DataObject dataObject = new DataObject();
                dataObject.SetText(TextWork.GetValidInput(Text, "[^0-9]"));
                e.DataObject = dataObject;
            }
            else
            {
                // Non-string data is refused outright.
                e.CancelCommand();
            }
        }

        /// <summary>
        /// Predicts the text after input replaces the selection. The selection is clamped and
        /// removed, then the input is inserted at the caret, clamped to the shortened text. For
        /// example, "1234" with start 1, length 2 and caret 3 becomes "14", the caret clamps to 2,
        /// and "5" gives "145".
        /// </summary>
        private string GetText(string input)
        {
            var Index = SelectionStart;
            if (Text.Length < Index)
            {
                Index = Text.Length;
            }
            var Length = SelectionLength;
            if (Text.Length < Index + Length)
            {
                Length = Text.Length - Index;
            }
            var text = Text.Remove(Index, Length);
            var caretIndex = CaretIndex;
            if (text.Length < caretIndex)
            {
                caretIndex = text.Length;
            }
            return text.Insert(caretIndex, input);
        }
    }
}
