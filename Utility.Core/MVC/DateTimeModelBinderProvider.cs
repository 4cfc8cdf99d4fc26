/*
 * Plugs a DateTime binder into MVC model binding. GetBinder answers only for DateTime and
 * DateTime? and returns null for every other type, so later providers handle those. The binder
 * takes the first submitted value and records it in ModelState, so a redisplayed form shows what
 * was typed. It parses the trimmed text with TryParseExact and turns blank or unparsable text into
 * a model error instead of an exception.
 */
using System.Globalization;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Utility.Standard.Util;

namespace Utility.Core.MVC
{
    /// <summary>
    /// Binds DateTime and DateTime? from text in Constants.DateFormat, whatever the request culture.
    /// </summary>
    public class DateTimeModelBinderProvider : IModelBinderProvider
    {
        public IModelBinder GetBinder(ModelBinderProviderContext context)
        {
            Type modelType = Nullable.GetUnderlyingType(context.Metadata.ModelType) ?? context.Metadata.ModelType;
            return modelType == typeof(DateTime) ? new DateTimeModelBinder() : null;
        }

        private sealed class DateTimeModelBinder : IModelBinder
        {
            public Task BindModelAsync(ModelBindingContext bindingContext)
            {
                ValueProviderResult valueResult = bindingContext.ValueProvider.GetValue(bindingContext.ModelName);
                // No value under this name means the field was not posted. Result stays unset, so
                // the property keeps its default and no error is added.
                if (valueResult == ValueProviderResult.None)
                {
                    return Task.CompletedTask;
                }
                bindingContext.ModelState.SetModelValue(bindingContext.ModelName, valueResult);
                string text = valueResult.FirstValue?.Trim();
                DateTime date;
                if (string.IsNullOrEmpty(text))
                {
                    // Blank text leaves a DateTime? null; a DateTime needs a value.
                    if (bindingContext.ModelMetadata.IsReferenceOrNullableType)
                    {
                        bindingContext.Result = ModelBindingResult.Success(null);
                    }
                    else
                    {
                        bindingContext.ModelState.TryAddModelError(bindingContext.ModelName,
                            bindingContext.ModelMetadata.ModelBindingMessageProvider.ValueMustNotBeNullAccessor(valueResult.FirstValue));
                    }
                }
                else if (DateTime.TryParseExact(text, Constants.DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                {
                    // Exact parsing accepts only the layout in Constants.DateFormat. With
                    // DateTimeStyles.None, surrounding spaces would make parsing fail, which is
                    // why the text was trimmed first.
                    bindingContext.Result = ModelBindingResult.Success(date);
                }
                else
                {
                    bindingContext.ModelState.TryAddModelError(bindingContext.ModelName,
                        bindingContext.ModelMetadata.ModelBindingMessageProvider.AttemptedValueIsInvalidAccessor(text, bindingContext.ModelMetadata.GetDisplayName()));
                }
                return Task.CompletedTask;
            }
        }
    }
}
