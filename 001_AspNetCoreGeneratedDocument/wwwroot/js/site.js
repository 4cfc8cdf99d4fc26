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
