// Stand-in for GeneXus's client script gxgral.js (and the ones it brings): shows the page, answers the
// calls that the page's HTML makes, and has a button post the form with _EventName set to its event.
var gx = {
  evt: { onkeyup: function () {}, onkeypress: function () {}, onfocus: function () {}, onchange: function () {}, onblur: function () {} },
  csv: { validForm: function () { return true; } }
};
document.addEventListener("DOMContentLoaded", function () {
  document.body.style.opacity = 1;
  document.querySelectorAll("[data-gx-evt]").forEach(function (button) {
    button.addEventListener("click", function () {
      var form = document.forms.MAINFORM;
      form._EventName.value = button.getAttribute("data-gx-evt");
      form.submit();
    });
  });
});
