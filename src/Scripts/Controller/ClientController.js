// The client list: a click on a client loads its edit form into the detail pane.
$(function () {
    $("#clientList tr.client").click(function () {
        $.post("/Client/getClient/" + $(this).attr("data-id"), function (html) {
            $("#clientDetail").html(html);
        });
    });
});
