/*
 * Declares a callback signature that receives two Container values: a target and a source.
 */
namespace ContainerSources
{
    internal delegate void ContainerCopyHandler(ContainerModels.Container container, ContainerModels.Container source);
}
