/*
 * Stacks RadioButton rows vertically and keeps at most one of them checked. Add attaches a tap
 * recognizer to each row and records it in _radioButtons in insertion order, so an index means the
 * order of Add calls. A tap looks the row up, ignores unknown or already-selected rows, then
 * rechecks every row through SetSelectedOption and raises SelectedOptionChanged with the row's
 * caption. ResetButtonStates clears the selection, and RemoveClickListeners stops taps from
 * reaching the group.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;

namespace Certificates.ViewComponents
{
    public class RadioButtonGroup : StackLayout
    {
        /// <summary>
        /// -1 means no row is selected.
        /// </summary>
        public int SelectedIndex = -1;
        public List<RadioButton> _radioButtons = new List<RadioButton>();

        public event EventHandler<string> SelectedOptionChanged;

        public RadioButtonGroup(int spacing = 8)
        {
            Orientation = StackOrientation.Vertical;
            Spacing = spacing;
        }

        public void Add(RadioButton radioButton)
        {
            var tapGesture = new TapGestureRecognizer();
            tapGesture.Tapped += OnRadioButtonTapped;
            radioButton.GestureRecognizers.Add(tapGesture);

            Children.Add(radioButton);
            _radioButtons.Add(radioButton);
        }

        /// <summary>
        /// Walks every row, so any index outside 0..Count-1, such as -1, leaves all rows unchecked.
        /// The index is stored without a range check, and no event is raised here.
        /// </summary>
        public void SetSelectedOption(int newSelectedIndex)
        {
            for (int i = 0; i < _radioButtons.Count; i++)
            {
                if (i == newSelectedIndex)
                {
                    _radioButtons[i].SetChecked(true);
                }
                else
                {
                    _radioButtons[i].SetChecked(false);
                }
            }

            SelectedIndex = newSelectedIndex;
        }

        void OnRadioButtonTapped(object sender, EventArgs e)
        {
            var selectedRadio = (RadioButton)sender;

            int index = _radioButtons.IndexOf(selectedRadio);

            if (index == -1)
            {
                return;
            }

            // Tapping the already-selected row neither redraws the rows nor raises the event.
            if (index == SelectedIndex)
            {
                return;
            }

            SetSelectedOption(index);

            // The sender is the tapped row and the argument is its caption text, not its index.
            SelectedOptionChanged?.Invoke(selectedRadio, selectedRadio.TextLabel.Text);
        }

        internal void ResetButtonStates()
        {
            SetSelectedOption(-1);
        }

        /// <summary>
        /// Clears every gesture recognizer on each row, including any added outside this group.
        /// SelectedIndex and the checked marks are left as they are.
        /// </summary>
        public void RemoveClickListeners()
        {
            _radioButtons.ForEach(button =>
            {
                button.GestureRecognizers.Clear();
            });
        }
    }
}
