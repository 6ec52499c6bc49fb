/*
 * Supplies a color index for content nodes whose displayable shape has a path, and -1 for every
 * other node.
 */
namespace ValueProviders
{
  internal class PropertyValueProvider : Resolvers.IValueProvider
  {
    public object GetValue(Model.ContentNode node)
    {
      // Both checks must pass before the color index is read; nodes with no resources or with a
      // path-less shape fall through to -1.
      if (node.HasResources())
      {
        Elements2.ShapeBase shape = node.AsDisplayable();
        if (shape.HasPath())
          return shape.GetColorState().GetColorIndex();
      }
      // -1 is returned as a boxed int.
      return -1;
    }

    public PropertyValueProvider()
    {
      Runtime.StartupController.Initialize();
    }
  }
}
