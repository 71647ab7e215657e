// The client's edit form: Save posts the client as JSON to /Client/UpdateClient and puts the
// answer, a client or an error, in the detail pane.
$(function () {
    $("#clientDetail").on("click", "#clientSave", function () {
        var value = function (name) { return $("#clientDetail [name='" + name + "']").val(); };
        var client = {
            Id: value("Id"), Prename: value("Prename"), Name: value("Name"), Profession: value("Profession"),
            DeliveryAddress: {
                Street: value("DeliveryAddress.Street"), HouseNo: value("DeliveryAddress.HouseNo"),
                PostalCode: value("DeliveryAddress.PostalCode"), Locality: value("DeliveryAddress.Locality")
            }
        };
        $.ajax({
            type: "POST", url: "/Client/UpdateClient", contentType: "application/json", data: $.toJSON(client),
            success: function (html) { $("#clientDetail").html(html); },
            error: function (xhr) {
                var message = $("<div/>").append($.parseHTML(xhr.responseText)).find(".exceptionMessage").text();
                $("#clientDetail").html($("<p class='error'/>").text(message || xhr.statusText));
            }
        });
    });
});
