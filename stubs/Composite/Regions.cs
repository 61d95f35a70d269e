// Stand-in for the Composite Application Library (Prism 2): regions. A ContentControl given a
// region name through the attached property RegionName shows the view registered for that name,
// whichever of the two comes first.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Microsoft.Practices.Composite.Regions
{
    public interface IRegionManager
    {
        void RegisterViewWithRegion(string regionName, Func<object> getView);
    }

    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(OnRegionNameChanged));

        /// <summary>
        /// These are static here, so every RegionManager instance shares one set of regions and
        /// views; in Prism each region manager keeps its own regions.
        /// </summary>
        private static readonly Dictionary<string, ContentControl> Regions = new Dictionary<string, ContentControl>();
        private static readonly Dictionary<string, Func<object>> Views = new Dictionary<string, Func<object>>();

        public static string GetRegionName(DependencyObject element)
        {
            return (string) element.GetValue(RegionNameProperty);
        }

        public static void SetRegionName(DependencyObject element, string regionName)
        {
            element.SetValue(RegionNameProperty, regionName);
        }

        public void RegisterViewWithRegion(string regionName, Func<object> getView)
        {
            Views[regionName] = getView;
            Show(regionName);
        }

        private static void OnRegionNameChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            var regionName = (string) e.NewValue;
            // Only a ContentControl can be a region here; Prism also adapts ItemsControl and
            // Selector.
            Regions[regionName] = (ContentControl) element;
            Show(regionName);
        }

        private static void Show(string regionName)
        {
            ContentControl region;
            Func<object> getView;
            if (Regions.TryGetValue(regionName, out region) && Views.TryGetValue(regionName, out getView))
            {
                region.Content = getView();
            }
        }
    }
}
