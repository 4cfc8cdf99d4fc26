using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Celtic.Web.TagHelpers;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    /// <summary>
    /// The form inputs of the pages. Each returns its HTML as an HtmlString, so callers can also
    /// append it to a StringBuilder. Text boxes and hidden fields carry the rules of the property's
    /// c* attributes, and a "Name" entry in the caller's attributes becomes the field's name and
    /// (sanitized) id instead of the expression's.
    /// </summary>
    public static class CelticGenericHtmlHelper
    {
        public static HtmlString cLabelFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, Expression<Func<TModel, TProperty>> expression,
                                                              object htmlAttributes = null)
        {
            return new HtmlString(helper.LabelFor(expression, htmlAttributes).ToHtmlString());
        }

        public static HtmlString cLabelFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, Expression<Func<TModel, TProperty>> expression,
                                                              string labelText, object htmlAttributes)
        {
            return new HtmlString(helper.LabelFor(expression, labelText, htmlAttributes).ToHtmlString());
        }

        /// <summary>A label beside a read-only value, without the mandatory star.</summary>
        public static HtmlString cLabelForView<TModel, TProperty>(this IHtmlHelper<TModel> helper, Expression<Func<TModel, TProperty>> expression,
                                                                  string labelText)
        {
            return new HtmlString(helper.LabelFor(expression, labelText, new { @class = "noMandatoryStar" }).ToHtmlString());
        }

        public static HtmlString cTextBoxFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, Expression<Func<TModel, TProperty>> expression,
                                                                IDictionary<string, object> htmlAttributes = null)
        {
            var attributes = copyAttributes(htmlAttributes);
            string format = helper.getFormatForTextbox(expression, attributes);
            string name = takeName(attributes);
            return withName(helper, helper.TextBoxFor(expression, format, attributes), name);
        }

        /// <summary>A text box that is no property of the model; its name takes the HTML field prefix.</summary>
        public static HtmlString cTextBox(this IHtmlHelper helper, string name, object value, IDictionary<string, object> htmlAttributes = null)
        {
            return new HtmlString(helper.TextBox(name, value, htmlAttributes).ToHtmlString());
        }

        public static HtmlString cHiddenFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, Expression<Func<TModel, TProperty>> expression,
                                                               IDictionary<string, object> htmlAttributes = null)
        {
            var attributes = copyAttributes(htmlAttributes);
            string name = takeName(attributes);
            return withName(helper, helper.HiddenFor(expression, attributes), name);
        }

        /// <summary>A hidden field whose id is Html.Id(name).</summary>
        public static HtmlString cHidden(this IHtmlHelper helper, string name, object value)
        {
            return new HtmlString(helper.Hidden(name, value).ToHtmlString());
        }

        public static HtmlString cCheckBoxFor<TModel>(this IHtmlHelper<TModel> helper, Expression<Func<TModel, bool>> expression,
                                                      IDictionary<string, object> htmlAttributes = null)
        {
            return new HtmlString(helper.CheckBoxFor(expression, htmlAttributes).ToHtmlString());
        }

        /// <summary>The model's errors as a list (only those not tied to a field when excludePropertyErrors).</summary>
        public static HtmlString cValidationSummary(this IHtmlHelper helper, bool excludePropertyErrors)
        {
            return new HtmlString(helper.ValidationSummary(excludePropertyErrors).ToHtmlString());
        }

        /// <summary>The expression's name relative to the model, without the HTML field prefix (callers prepend their parent's name).</summary>
        public static string cNameFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, Expression<Func<TModel, TProperty>> expression)
        {
            var provider = (ModelExpressionProvider)helper.ViewContext.HttpContext.RequestServices.GetService(typeof(IModelExpressionProvider));
            return provider.GetExpressionText(expression);
        }

        /// <summary>Whether the property is marked cIsAmount, and whether as a currency amount.</summary>
        public static void getIsAmount<TModel, TProperty>(this IHtmlHelper<TModel> helper, Expression<Func<TModel, TProperty>> expression,
                                                          out bool isAmount, out bool isCurrency)
        {
            cIsAmountAttribute amount = getProperty(expression)?.GetCustomAttribute<cIsAmountAttribute>();
            isAmount = amount != null;
            isCurrency = amount != null && amount.IsCurrency;
        }

        /// <summary>
        /// The display format of the property's value: two decimals for an amount (none for a
        /// whole-number one), Constants.DateFormat for a date, null otherwise. Adds the property's
        /// rules to the attributes, for page scripts to read: maxlength, data-filter, data-valid-chars,
        /// data-invalid-chars, data-mask, data-range-min, data-range-max (a value the caller gave is kept).
        /// </summary>
        public static string getFormatForTextbox<TModel, TProperty>(this IHtmlHelper<TModel> helper, Expression<Func<TModel, TProperty>> expression,
                                                                   IDictionary<string, object> htmlAttributes)
        {
            PropertyInfo property = getProperty(expression);
            foreach (object rule in property?.GetCustomAttributes(true) ?? new object[0])
            {
                switch (rule)
                {
                    case cTextBoxMaxlengthAttribute maxlength:
                        addIfMissing(htmlAttributes, "maxlength", maxlength.Length);
                        break;
                    case cBaseTextboxFilterAttribute filter:
                        addIfMissing(htmlAttributes, "data-filter", filter.Filter.ToString());
                        addIfMissing(htmlAttributes, "data-valid-chars", filter.ValidCharacters);
                        if (filter.InvalidCharacters != null) addIfMissing(htmlAttributes, "data-invalid-chars", filter.InvalidCharacters);
                        break;
                    case cTextBoxMaskAttribute mask:
                        addIfMissing(htmlAttributes, "data-mask", mask.Mask);
                        break;
                    case cRangeAttribute range:
                        addIfMissing(htmlAttributes, "data-range-min", range.Minimum);
                        addIfMissing(htmlAttributes, "data-range-max", range.Maximum);
                        break;
                }
            }
            Type type = Nullable.GetUnderlyingType(typeof(TProperty)) ?? typeof(TProperty);
            if (property?.GetCustomAttribute<cIsAmountAttribute>() != null)
            {
                // A whole-number amount (a count) keeps no decimals, so that it binds back.
                return Type.GetTypeCode(type) is >= TypeCode.SByte and <= TypeCode.UInt64 ? "{0:0}" : "{0:0.00}";
            }
            // The slashes are escaped so that the date reads the same in every culture.
            return type == typeof(DateTime) ? "{0:" + Constants.DateFormat.Replace("/", "\\/") + "}" : null;
        }

        /// <summary>Adds the attribute; a class is appended to the classes already there, any other key replaced.</summary>
        public static void addToAttributesDictionary(this IDictionary<string, object> attributes, string key, object value)
        {
            string existing = attributes.Keys.FirstOrDefault(k => string.Equals(k, key, StringComparison.OrdinalIgnoreCase));
            if (existing != null && string.Equals(key, "class", StringComparison.OrdinalIgnoreCase))
            {
                attributes[existing] = attributes[existing] + " " + value;
            }
            else
            {
                attributes[existing ?? key] = value;
            }
        }

        private static void addIfMissing(IDictionary<string, object> attributes, string key, object value)
        {
            if (attributes != null && !attributes.Keys.Any(k => string.Equals(k, key, StringComparison.OrdinalIgnoreCase)))
            {
                attributes[key] = value;
            }
        }

        private static PropertyInfo getProperty(LambdaExpression expression)
        {
            Expression body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
            return (body as MemberExpression)?.Member as PropertyInfo;
        }

        private static Dictionary<string, object> copyAttributes(IDictionary<string, object> htmlAttributes)
        {
            return htmlAttributes == null ? new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
                                          : new Dictionary<string, object>(htmlAttributes, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>Takes the caller's "Name" entry out of the attributes; null when there is none.</summary>
        private static string takeName(IDictionary<string, object> attributes)
        {
            if (!attributes.TryGetValue("Name", out object name)) return null;
            attributes.Remove("Name");
            return Convert.ToString(name);
        }

        private static HtmlString withName(IHtmlHelper helper, IHtmlContent input, string name)
        {
            if (name != null && input is TagBuilder tag)
            {
                tag.Attributes["name"] = name;
                tag.Attributes["id"] = TagBuilder.CreateSanitizedId(name, helper.IdAttributeDotReplacement);
            }
            return new HtmlString(input.ToHtmlString());
        }
    }
}
