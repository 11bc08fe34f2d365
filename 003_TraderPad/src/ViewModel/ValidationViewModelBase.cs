/*
 * Validates a view model's own public properties by their DataAnnotations attributes and reports
 * the results through IDataErrorInfo. The constructor reflects once over the runtime type, so a
 * subclass's properties are covered. The indexer runs one property's validators on demand, and
 * Error joins every non-empty result. ValidPropertiesCount subtracts the binding-exception count
 * that ValidationExceptionsChanged reports.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using GalaSoft.MvvmLight;
using TraderPad.Library;

namespace TraderPad.ViewModel
{
    /// <summary>
    /// A view model whose properties are checked by their DataAnnotations attributes.
    /// </summary>
    public class ValidationViewModelBase : ViewModelBase, IDataErrorInfo, IValidationExceptionHandler
    {
        private readonly Dictionary<string, PropertyInfo> _properties;
        private readonly Dictionary<string, ValidationAttribute[]> _validators;
        private int _validationExceptionCount;

        public ValidationViewModelBase()
        {
            // Only parameterless properties are kept, because GetValue reads them with no index
            // arguments.
            _properties = GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0).ToDictionary(p => p.Name);
            // Only properties with at least one validation attribute, inherited ones included, get
            // an entry; the indexer treats every other name as valid.
            _validators = _properties.Values
                .Select(p => new { p.Name, Attributes = p.GetCustomAttributes(typeof(ValidationAttribute), true).Cast<ValidationAttribute>().ToArray() })
                .Where(p => p.Attributes.Length > 0)
                .ToDictionary(p => p.Name, p => p.Attributes);
        }

        /// <summary>
        /// The error messages of the property, empty when it is valid.
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                if (!_validators.ContainsKey(propertyName))
                    return string.Empty;
                var value = GetValue(propertyName);
                return string.Join(Environment.NewLine,
                    _validators[propertyName].Where(v => !v.IsValid(value)).Select(v => v.FormatErrorMessage(propertyName)).ToArray());
            }
        }

        public string Error
        {
            get { return string.Join(Environment.NewLine, _validators.Keys.Select(k => this[k]).Where(e => e.Length > 0).ToArray()); }
        }

        public int TotalPropertiesWithValidationCount
        {
            get { return _validators.Count; }
        }

        public int ValidPropertiesCount
        {
            // Example: three validated properties with one failing, plus two binding exceptions,
            // gives 2 - 2 = 0.
            get { return _validators.Count(v => this[v.Key].Length == 0) - _validationExceptionCount; }
        }

        public void ValidationExceptionsChanged(int count)
        {
            _validationExceptionCount = count;
            // The count changes outside any validated property, so bound counters only refresh
            // through this notification.
            RaisePropertyChanged("ValidPropertiesCount");
        }

        // A property that cannot be read yet (nothing selected) counts as empty.
        private object GetValue(string propertyName)
        {
            try
            {
                // Reflection wraps whatever the getter throws in TargetInvocationException;
                // exceptions of other types still propagate.
                return _properties[propertyName].GetValue(this, null);
            }
            catch (TargetInvocationException)
            {
                return null;
            }
        }
    }
}
