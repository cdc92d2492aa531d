/*
 * Shows a modal editor for one CydevioVariable and writes the edited value back into it. The
 * constructor builds the working Variable, and LoadVariable picks an input control for its value
 * type and sizes the form around it. When OK is pressed, StoreValue checks the control's text for
 * that type and writes it to Variable.RuntimeValue. Callers read the result from the public
 * Variable field after an OK result.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ObdeNia;
using ObdeNia.Solution;

namespace CydevioAsistent
{
    public partial class VariableDialog : Form
    {
        public ObdeNia.UI.VariableControl variableControl;
        public ObdeNia.Solution.CydevioVariable Variable;

        public VariableDialog(CydevioVariable kv)
        {
            InitializeComponent();

            Loc.LocalizeForm(this);
            // The dialog edits a new CydevioVariable built from kv and kv.Parent, not kv itself,
            // so callers must take the edited value from Variable.
            Variable = new CydevioVariable(kv, kv.Parent);
            LoadVariable();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // DialogResult is set only when storing succeeds, so a rejected value leaves the
            // dialog open for another try. Cancel closes through the DialogResult.Cancel the
            // designer gives its button.
            if (StoreValue())
                DialogResult = DialogResult.OK;
        }

        private void LoadVariable()
        {
            // Numeric, string and bool types all get the same control from DesignFreeInput. Types
            // that match none of the three tests get no control here.
            if (BravoRix.IsNumeric(Variable.ValueType))
                DesignFreeInput();
            else if (Variable.ValueType.BaseType == "string")
                DesignFreeInput();
            else if (Variable.ValueType.BaseType == "bool")
                DesignFreeInput();

            // The client size follows the panel after DesignFreeInput has resized it. With the
            // 240-wide panel and the 23-high OK button, the width is 255 and the height is
            // VariableControl.MAX_HEIGHT plus 43.
            this.SetClientSizeCore(panelVariables.Width + 15, panelVariables.Height + btnOK.Height + 20);
        }

        private bool StoreValue()
        {
            // The datetime name is tested first, so such a type is stored as seconds by
            // StoreDateTime, whatever the later tests would say. A type that matches no branch
            // returns false, and OK then does nothing.
            if (Variable.ValueType.Name == "datetime")
                return StoreDateTime();
            else if (BravoRix.IsNumeric(Variable.ValueType))
                return StoreFreeInput();
            else if (Variable.ValueType.BaseType == "string")
                return StoreString();
            else if (Variable.ValueType.BaseType == "bool")
                return StoreBool();
            else 
                return false;
        }

        private void DesignFreeInput()
        {
            // Enum is tested before bool, so an enum over a bool base type gets the enum list, not
            // the localized true/false list.
            if (Variable.ValueType.IsEnum)
                variableControl = new ObdeNia.UI.VariableControl(Variable,
                                                                    BravoRix.GetEnumInfoByValue(Variable.ValueType.Name, Variable.RuntimeValue),
                                                                    BravoRix.ListEnumInfos(Variable.ValueType.Name).ToArray());
            else if (Variable.ValueType.BaseType == "bool")
                variableControl = new ObdeNia.UI.VariableControl(Variable,
                                                                    BravoRix.GetBoolLocalizedName(ToolFunc.StringToBool(Variable.RuntimeValue)), 
                                                                    BravoRix.ListBoolInfos());
            else 
                variableControl = new ObdeNia.UI.VariableControl(Variable, Variable.RuntimeValue);

            variableControl.ShowInternalInfo = false;
            panelVariables.Controls.Add(variableControl);
            // The panel height is forced to VariableControl.MAX_HEIGHT, and LoadVariable then uses
            // it to size the form.
            panelVariables.SetBounds(8, 8, panelVariables.Width, ObdeNia.UI.VariableControl.MAX_HEIGHT);
        }

        private bool StoreFreeInput()
        {
            string Err;
            string Value = variableControl.Text;
            // For enums the displayed text goes through GetEnumName and then GetEnumValue, so the
            // GetEnumValue result, not the shown text, is checked and stored.
            if (Variable.ValueType.IsEnum)
            {
                Value = BravoRix.GetEnumName(Variable.ValueType, Value);
                Value = BravoRix.GetEnumValue(Variable.ValueType, Value);
            }

            if (BravoRix.CheckNumberType(Value, Variable.ValueType, true, out Err))
            {
                Variable.RuntimeValue = Value;
                return true;
            }
            else
            {
                // On failure RuntimeValue keeps its previous value, and false keeps the dialog
                // open.
                MessageBox.Show(Loc.W("errMsgIlegalValue") + Environment.NewLine + Err,
                                Loc.W("txtError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private bool StoreString()
        {
            string Err;
            string Value = variableControl.Text;
            if (Variable.ValueType.IsEnum)
            {
                Value = BravoRix.GetEnumName(Variable.ValueType, Value);
                Value = BravoRix.GetEnumValue(Variable.ValueType, Value);
            }

            if (BravoRix.CheckStringType(Value, Variable.ValueType, out Err))
            {
                Variable.RuntimeValue = Value;
                return true;
            }
            else
            {
                MessageBox.Show(Loc.W("errMsgIlegalValue") + Environment.NewLine + Err,
                                Loc.W("txtError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private bool StoreBool()
        {
            string Err;
            string Value = variableControl.Text;
            if (Variable.ValueType.IsEnum)
            {
                Value = BravoRix.GetEnumName(Variable.ValueType, Value);
                Value = BravoRix.GetEnumValue(Variable.ValueType, Value);
            }
            else
                Value = BravoRix.GetBoolEnumValue(Value);

            // Non-enum bools turn the displayed text into a value with GetBoolEnumValue before
            // CheckBoolValue sees it.
            if (BravoRix.CheckBoolValue(Value, out Err))
            {
                Variable.RuntimeValue = Value;
                return true;
            }
            else
            {
                MessageBox.Show(Loc.W("errMsgIlegalValue") + Environment.NewLine + Err,
                                Loc.W("txtError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private bool StoreDateTime()
        {
            // Nothing is checked here, so this always returns true. The stored text is the seconds
            // from DateTimeToSeconds, formatted by ToString.
            Variable.RuntimeValue = ToolFunc.DateTimeToSeconds(variableControl.DateTime).ToString();
            return true;
        }
    }
}
