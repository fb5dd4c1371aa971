using System.Runtime.Serialization;

// The data contracts of this namespace travel under the namespace the WinForms client (AlraLio.Engine.WinForms WinFormsApi) expects.
[assembly: ContractNamespace("http://www.valrelin.com/AlraLio", ClrNamespace = "AlraLio.Common.Contracts")]
