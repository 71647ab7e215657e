using myOptionWeb.Models;
using System;
using System.Web;
using System.Web.Mvc;

namespace myOptionWeb.BaseControllers
{
    /// <summary>
    /// Turns an option carrying a view name and model into a page; any failure renders ErrorView
    /// with an ErrorDisplay message.
    /// </summary>
    public class OptionController<T> : Controller
    {
        public ActionResult Process(Option<Tuple<string, T>> input, string ErrorView)
        {
            // An exception check runs first, so a failed result shows its message even when it
            // would otherwise match Some.
            if (input.ExOption != null)
            {
                // ExOption pattert matches the some but there seems to had been an error while processing the result, for example if the database could not be found
                return View(ErrorView, new ErrorDisplay { Message = input.ExOption.Message });
            }
            else
                if (input.MatchNone())
                {
                    // MatchNone Patern matches the none => means ie. no record found in database
                    return View(ErrorView, new ErrorDisplay { Message = "A matchNone is returned, meaning that the continuation didn't return anything." }); 
                }
                else
                {
                    var ReadData = Option.ReadValue(input);
                    // A Some result without a view name is treated as an error rather than falling
                    // back to the default view.
                    if (string.IsNullOrEmpty(ReadData.Item1))
                    {
                        return View(ErrorView, new ErrorDisplay { Message = "No view specified"}); 
                    }
                    else return View(ReadData.Item1, ReadData.Item2); // Else when nothing unexpected happended => return the page with the required model
                }
        }
    }
}
