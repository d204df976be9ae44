// Stand-in for the Syncfusion Blazor button and split button packages, which the registry does
// not serve: only the members that src/ calls.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Syncfusion.Blazor.Buttons;

namespace Syncfusion.Blazor.Buttons
{
    public class SfButton : ComponentBase
    {
        [Parameter] public string Content { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // A bare button with no CSS classes or click event; Syncfusion's SfButton adds its
            // e-btn classes and raises OnClick.
            builder.OpenElement(0, "button");
            builder.AddContent(1, Content);
            builder.CloseElement();
        }
    }
}

namespace Syncfusion.Blazor.SplitButtons
{
    // A main button and an arrow that opens the menu; a click on the menu closes it.
    public class SfSplitButton : ComponentBase
    {
        private bool open;

        [Parameter] public string Content { get; set; }

        [Parameter] public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "span");
            builder.AddAttribute(1, "class", "split-button");
            builder.OpenComponent<SfButton>(2);
            builder.AddAttribute(3, "Content", Content);
            builder.CloseComponent();
            builder.OpenElement(4, "button");
            builder.AddAttribute(5, "class", "arrow");
            builder.AddAttribute(6, "onclick", EventCallback.Factory.Create(this, () => open = !open));
            builder.AddContent(7, "\u25be");
            builder.CloseElement();
            if (open)
            {
                builder.OpenElement(8, "div");
                builder.AddAttribute(9, "class", "popup");
                builder.AddAttribute(10, "onclick", EventCallback.Factory.Create(this, () => open = false));
                builder.AddContent(11, ChildContent);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }

    public class DropDownMenuItems : ComponentBase
    {
        [Parameter] public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "ul");
            builder.AddContent(1, ChildContent);
            builder.CloseElement();
        }
    }

    public class DropDownMenuItem : ComponentBase
    {
        [Parameter] public string Text { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "li");
            builder.AddContent(1, Text);
            builder.CloseElement();
        }
    }
}
