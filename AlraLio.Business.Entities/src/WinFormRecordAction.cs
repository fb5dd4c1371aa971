/*
 * Stores one ordered step of a WinForm record, keeping its action both as an object and as a JSON
 * string that the two action properties keep in step. When the string is set, reading
 * WinFormActionBase re-parses it each time: first as the base type to learn the action kind, then
 * as the matching subclass.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization.Formatters;
using AlraLio.Common.Contracts;

namespace AlraLio.Business.Entities
{
    public class WinFormRecordAction
    {

        /// <summary>
        /// Cached object form, returned as-is only when the JSON string is null or empty.
        /// </summary>
        private WinFormActionBaseData _winFormActionBase;
        private string _winFormActionBaseData;

        public int Id { get; set; }
        public int Order { get; set; }

        public int WinFormRecordId { get; set; }

        public virtual WinFormRecord WinFormRecord { get; set; }

        public WinFormActionBaseData WinFormActionBase
        {
            get 
            {
                if(string.IsNullOrEmpty(_winFormActionBaseData)) return _winFormActionBase;
                // This first pass reads only the base fields so the WinFormAction kind is known
                // before a concrete type is picked; the JSON text "null" yields null here.
                _winFormActionBase = JsonConvert.DeserializeObject<WinFormActionBaseData>(_winFormActionBaseData);
                if (_winFormActionBase == null) return null;
                // Action kinds without a case keep the base-typed instance from the first pass.
                switch (_winFormActionBase.WinFormAction)
                {
                    case WinFormActionEnum.LeftClick:
                    case WinFormActionEnum.DoubleLeftClick:
                        _winFormActionBase = JsonConvert.DeserializeObject<WinFormActionData>(_winFormActionBaseData, new JsonSerializerSettings() { Formatting = Formatting.Indented });
                        break;
                    case WinFormActionEnum.SetText:
                        _winFormActionBase = JsonConvert.DeserializeObject<WinFormTypeTextActionData>(_winFormActionBaseData, new JsonSerializerSettings() { Formatting = Formatting.Indented });
                        break;
                    case WinFormActionEnum.SetMessageBox:
                        _winFormActionBase = JsonConvert.DeserializeObject<MessageBoxActionData>(_winFormActionBaseData);
                        break;
                    case WinFormActionEnum.CloseForm:
                        _winFormActionBase = JsonConvert.DeserializeObject<WinFormCloseFormActionData>(_winFormActionBaseData);
                        break;
                    case WinFormActionEnum.OpenRMSAction:
                        _winFormActionBase = JsonConvert.DeserializeObject<WinFormOpenRMSActionData>(_winFormActionBaseData, new JsonSerializerSettings() { Formatting = Formatting.Indented });
                        break;
                }
                return _winFormActionBase;
            }
            set
            {
                _winFormActionBase = value;
                // Type names with simple assembly names are written as $type entries, but the
                // getter chooses the type from WinFormAction instead. A null value serializes to
                // "null", which the getter turns back into null.
                _winFormActionBaseData = JsonConvert.SerializeObject(value, Formatting.Indented, new JsonSerializerSettings() { TypeNameHandling = TypeNameHandling.All, TypeNameAssemblyFormat = FormatterAssemblyStyle.Simple} );
            }
        }

        public string WinFormActionBaseData
        {
            get { return _winFormActionBaseData; }
            // Assigning the string fills the cache with the base type only; the getter re-parses
            // it into the subclass on read.
            set { _winFormActionBaseData = value;  _winFormActionBase = JsonConvert.DeserializeObject<WinFormActionBaseData>(value); }
        }

        public ExecutionTimeEnum CSharpCodeExecutionTime { get; set; }
        public string CSharpCode { get; set; }

    }
}
