/*
 * Callback receiving the selected ComboBoxItem.
 */
using Vallalor.Babel.Util;

namespace Vallalor.Babel.View
{
    public delegate void DeliveryHeaderTextIdSelected(ComboBoxItem item);
}
