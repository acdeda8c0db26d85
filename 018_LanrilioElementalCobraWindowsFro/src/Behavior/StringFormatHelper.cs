/*
 * These attached properties keep a formatted string in step with a raw value for two-way editing.
 * A change to Value or Format re-renders FormattedValue with the current localization culture. A
 * change to FormattedValue is parsed back into Value, but only while Value holds a DateTime. The
 * shared updatingFromText list marks objects whose Value is being written from text, so that this
 * write does not at once reformat and overwrite what the user typed.
 */
using Lanrilio.Localization;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Behavior
{
	public static class StringFormatHelper
    {
        public static DependencyProperty ValueProperty = DependencyProperty.RegisterAttached(
                    "Value",
                    typeof(object),
                    typeof(StringFormatHelper),
                    new PropertyMetadata(null, onValueChanged)
            );

		private static void onValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			refreshFormattedValue(obj);
		}

		public static object GetValue(DependencyObject obj)
		{
			return obj.GetValue(ValueProperty);
		}

		public static void SetValue(DependencyObject obj, object newValue)
		{
			obj.SetValue(ValueProperty, newValue);
		}



		public static DependencyProperty FormatProperty = DependencyProperty.RegisterAttached(
				"Format",
				typeof(string),
				typeof(StringFormatHelper),
				new PropertyMetadata(null, onFormatChanged)
		);

		private static void onFormatChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			refreshFormattedValue(obj);
		}

		public static string GetFormat(DependencyObject obj)
		{
			return (string)obj.GetValue(FormatProperty);
		}

		public static void SetFormat(DependencyObject obj, string newFormat)
		{
			obj.SetValue(FormatProperty, newFormat);
		}

		/// <summary>
		/// Static and shared by all objects; an object appears here only during the Value write in
		/// onTextChanged.
		/// </summary>
		private static List<DependencyObject> updatingFromText = new List<DependencyObject>();

		public static DependencyProperty FormattedValueProperty = DependencyProperty.RegisterAttached(
				"FormattedValue",
				typeof(string),
				typeof(StringFormatHelper),
				new PropertyMetadata(onTextChanged)
		);

		/// <summary>
		/// Only DateTime values round-trip; for other types, or text that fails to parse, Value
		/// stays unchanged. The parse allows whitespace around and inside the text and treats text
		/// with no zone as local time.
		/// </summary>
		private static void onTextChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			string text = e.NewValue as string ?? string.Empty;

			if (GetValue(obj)?.GetType() == typeof(DateTime) && DateTime.TryParse(text, LocalizationHelper.CurrentCultureInfo, DateTimeStyles.AssumeLocal | DateTimeStyles.AllowInnerWhite | DateTimeStyles.AllowTrailingWhite | DateTimeStyles.AllowLeadingWhite, out DateTime result))
			{
				// The add and the remove bracket the write so that refreshFormattedValue, called
				// by the Value change, skips formatting for this object.
				updatingFromText.Add(obj);
				SetValue(obj, result);
				updatingFromText.Remove(obj);
			}
		}

		public static string GetFormattedValue(DependencyObject obj)
		{
			return (string)obj.GetValue(FormattedValueProperty);
		}

		public static void SetFormattedValue(DependencyObject obj, string newFormattedValue)
		{
			obj.SetValue(FormattedValueProperty, newFormattedValue);
		}

		private static void refreshFormattedValue(DependencyObject obj)
		{
			if (!updatingFromText.Contains(obj))
			{
				SetFormattedValue(obj, formatValue(obj));
			}
		}

		private static string formatValue(DependencyObject obj)
		{
			string format = GetFormat(obj);
			object value = GetValue(obj);

            if (format != null)
			{
				// A bare specifier is wrapped into a placeholder, so "dd.MM.yyyy" becomes
				// "{0:dd.MM.yyyy}"; text already starting with "{0:" is used as it is.
				if (!format.StartsWith("{0:"))
					format = string.Format("{{0:{0}}}", format);

				return string.Format(LocalizationHelper.CurrentCultureInfo, format, value);
			}
			else
			{
				// With no Format set, the value's ToString is used, and a null value gives an
				// empty string.
				if (value != null)
					return value.ToString();
				else
					return string.Empty;
			}
		}

	}
}
