namespace WinFormsApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DataContractBase", Namespace="http://schemas.datacontract.org/2004/07/AlraLio.Core.ServiceModel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FormInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WinFormActionBaseData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WinFormActionData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WinFormTypeTextActionData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StringParamActionData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MessageBoxActionData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DialogBoxData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WinFormCloseFormActionData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WinFormActionResultBaseData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WinFormActionResultWithData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WinFormControlBaseData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ListBoxItemData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ComboBoxItemData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TableControlData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TableCellControlData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TableHeaderControlData))]
    public class DataContractBase
    {
        public DataContractBase()
        {
            
        }
    }
        
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FormInfo", Namespace="http://schemas.datacontract.org/2004/07/AlraLio.Common.Contracts.Dat" +
        "aContracts")]
    public class FormInfo : WinFormsApi.DataContractBase
    {
        
        private int IndexField;
        
        private string NameField;
        
        private string TextField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Index
        {
            get
            {
                return this.IndexField;
            }
            set
            {
                this.IndexField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Text
        {
            get
            {
                return this.TextField;
            }
            set
            {
                this.TextField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WinFormActionBaseData", Namespace="http://www.valrelin.com/AlraLio")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WinFormActionData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WinFormTypeTextActionData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StringParamActionData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MessageBoxActionData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WinFormCloseFormActionData))]
    public class WinFormActionBaseData : WinFormsApi.DataContractBase
    {
        
        private WinFormsApi.WinFormAction WinFormActionField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WinFormsApi.WinFormAction WinFormAction
        {
            get
            {
                return this.WinFormActionField;
            }
            set
            {
                this.WinFormActionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WinFormActionData", Namespace="http://www.valrelin.com/AlraLio")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WinFormTypeTextActionData))]
    public class WinFormActionData : WinFormsApi.WinFormActionBaseData
    {
        
        private WinFormsApi.WinFormControlBaseData WinFormControlBaseField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WinFormsApi.WinFormControlBaseData WinFormControlBase
        {
            get
            {
                return this.WinFormControlBaseField;
            }
            set
            {
                this.WinFormControlBaseField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WinFormTypeTextActionData", Namespace="http://www.valrelin.com/AlraLio")]
    public class WinFormTypeTextActionData : WinFormsApi.WinFormActionData
    {
        
        private string TextField;
        
        private WinFormsApi.WinFormAction WinFormAction1Field;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Text
        {
            get
            {
                return this.TextField;
            }
            set
            {
                this.TextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="WinFormAction")]
        public WinFormsApi.WinFormAction WinFormAction1
        {
            get
            {
                return this.WinFormAction1Field;
            }
            set
            {
                this.WinFormAction1Field = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StringParamActionData", Namespace="http://www.valrelin.com/AlraLio")]
    public class StringParamActionData : WinFormsApi.WinFormActionBaseData
    {
        
        private string ParamField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Param
        {
            get
            {
                return this.ParamField;
            }
            set
            {
                this.ParamField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MessageBoxActionData", Namespace="http://www.valrelin.com/AlraLio")]
    public class MessageBoxActionData : WinFormsApi.WinFormActionBaseData
    {
        
        private WinFormsApi.DialogBoxData DialogBoxDataField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WinFormsApi.DialogBoxData DialogBoxData
        {
            get
            {
                return this.DialogBoxDataField;
            }
            set
            {
                this.DialogBoxDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DialogBoxData", Namespace="http://www.valrelin.com/AlraLio")]
    public class DialogBoxData : WinFormsApi.DataContractBase
    {
        
        private WinFormsApi.MessageBoxButtons ButtonsField;
        
        private WinFormsApi.DialogResult DialogResultField;
        
        private string FileNameField;
        
        private WinFormsApi.MessageBoxType MessageBoxTypeField;
        
        private string TextField;
        
        private string TitleField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WinFormsApi.MessageBoxButtons Buttons
        {
            get
            {
                return this.ButtonsField;
            }
            set
            {
                this.ButtonsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WinFormsApi.DialogResult DialogResult
        {
            get
            {
                return this.DialogResultField;
            }
            set
            {
                this.DialogResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileName
        {
            get
            {
                return this.FileNameField;
            }
            set
            {
                this.FileNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WinFormsApi.MessageBoxType MessageBoxType
        {
            get
            {
                return this.MessageBoxTypeField;
            }
            set
            {
                this.MessageBoxTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Text
        {
            get
            {
                return this.TextField;
            }
            set
            {
                this.TextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title
        {
            get
            {
                return this.TitleField;
            }
            set
            {
                this.TitleField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WinFormCloseFormActionData", Namespace="http://www.valrelin.com/AlraLio")]
    public class WinFormCloseFormActionData : WinFormsApi.WinFormActionBaseData
    {
        
        private string FormNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FormName
        {
            get
            {
                return this.FormNameField;
            }
            set
            {
                this.FormNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WinFormActionResultBaseData", Namespace="http://www.valrelin.com/AlraLio")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WinFormActionResultWithData))]
    public class WinFormActionResultBaseData : WinFormsApi.DataContractBase
    {
        
        private string LogField;
        
        private WinFormsApi.WinFormActionResult WinFormActionResultField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Log
        {
            get
            {
                return this.LogField;
            }
            set
            {
                this.LogField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WinFormsApi.WinFormActionResult WinFormActionResult
        {
            get
            {
                return this.WinFormActionResultField;
            }
            set
            {
                this.WinFormActionResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WinFormActionResultWithData", Namespace="http://www.valrelin.com/AlraLio")]
    public class WinFormActionResultWithData : WinFormsApi.WinFormActionResultBaseData
    {
        
        private WinFormsApi.WinFormControlBaseData WinFormControlBaseDataField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WinFormsApi.WinFormControlBaseData WinFormControlBaseData
        {
            get
            {
                return this.WinFormControlBaseDataField;
            }
            set
            {
                this.WinFormControlBaseDataField = value;
            }
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WinFormControlBaseData", Namespace="http://www.valrelin.com/AlraLio")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ListBoxItemData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ComboBoxItemData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TableControlData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TableCellControlData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TableHeaderControlData))]
    public class WinFormControlBaseData : WinFormsApi.DataContractBase
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WinFormsApi.WinFormControlBaseData[] AutomationControls { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Enabled { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Index { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsFakeName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public WinFormsApi.Point Location { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OnFormName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Parent { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public WinFormsApi.Size Size { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Text { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Visible { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ListBoxItemData", Namespace="http://www.valrelin.com/AlraLio")]
    public class ListBoxItemData : WinFormsApi.WinFormControlBaseData
    {
        [System.Runtime.Serialization.DataMemberAttribute(Name="Index")]
        public int Index1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ListBoxParentName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public object Value { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ComboBoxItemData", Namespace="http://www.valrelin.com/AlraLio")]
    public class ComboBoxItemData : WinFormsApi.WinFormControlBaseData
    {
        [System.Runtime.Serialization.DataMemberAttribute(Name="Index")]
        public int Index1 { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="TableControlData", Namespace="http://www.valrelin.com/AlraLio")]
    public class TableControlData : WinFormsApi.WinFormControlBaseData
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WinFormsApi.TableCellControlData[] ControlTableCells { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public WinFormsApi.TableHeaderControlData[] TableHeaderControls { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="TableCellControlData", Namespace="http://www.valrelin.com/AlraLio")]
    public class TableCellControlData : WinFormsApi.WinFormControlBaseData
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WinFormsApi.ComboBoxCellData[] CellComboValues { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RowNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public WinFormsApi.TableHeaderControlData TableHeaderControl { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="TableHeaderControlData", Namespace="http://www.valrelin.com/AlraLio")]
    public class TableHeaderControlData : WinFormsApi.WinFormControlBaseData
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HeaderText { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name="Index")]
        public int Index1 { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ComboBoxCellData", Namespace="http://www.valrelin.com/AlraLio")]
    public class ComboBoxCellData
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Index { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WinFormActionParams", Namespace="http://www.valrelin.com/AlraLio")]
    public class WinFormActionParams
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WinFormsApi.WinFormActionBaseData Action { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CSharpCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public WinFormsApi.ExecutionTimeEnum CSharpCodeExecutionTime { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Version { get; set; }
    }

    /// <summary>
    /// System.Drawing.Point as it crosses the wire: its fields x and y.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="Point", Namespace="http://schemas.datacontract.org/2004/07/System.Drawing")]
    public struct Point
    {
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int x { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int y { get; set; }
    }

    /// <summary>
    /// System.Drawing.Size as it crosses the wire: its fields height and width.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="Size", Namespace="http://schemas.datacontract.org/2004/07/System.Drawing")]
    public struct Size
    {
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int height { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int width { get; set; }
    }
}
