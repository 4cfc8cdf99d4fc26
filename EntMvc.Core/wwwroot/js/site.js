// Posts the form with the name of the button that was pressed (read by the controllers).
function formSubmit(event, button, form) {
    form.elements['SubmitButton'].value = button;
    form.submit();
}

// Posts the form for a grid row's button: the grid, the row index and the row's argument.
function formGridSubmit(event, button, target, index, argument, form) {
    form.elements['GridTarget'].value = target;
    form.elements['GridIndex'].value = index;
    form.elements['GridArgument'].value = argument;
    formSubmit(event, button, form);
}

// Posts the form when a dropdown changes, naming the dropdown as the grid target.
function formSubmitDropdown(event, button, target, form, argument) {
    formGridSubmit(event, button, target, '', argument, form);
}

// Drops the form's validator, so that the next validate() reads the rules of the fields now on the page.
function parseFormAgainForUnObtrusiveValidation(form) {
    form.removeData('validator');
}

// Empties the validation summary once a step on the page has passed.
function resetValidationSummaryFromJavaScript() {
    $('[data-valmsg-summary=true]').removeClass('validation-summary-errors').addClass('validation-summary-valid').find('ul').empty();
}
