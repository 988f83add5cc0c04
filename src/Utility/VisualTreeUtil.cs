/*
 * Searches a WPF visual tree depth-first for the first element of type T that satisfies a
 * predicate, returning null when none is found.
 */
using Alnonex.Framework.SelfDevelopment;
using Alnonex.QR.Kernel.Models.Service;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

namespace Alnonex.Framework.MM.Common.Utility
{
    public class VisualTreeUtil
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T GetVisualChild<T>(DependencyObject parent, Func<T, bool> predicate) where T : Visual
        {
            int children = VisualTreeHelper.GetChildrenCount(parent);

            for (int i = 0; i < children; i++)
            {
                DependencyObject obj = VisualTreeHelper.GetChild(parent, i);

                // Only children that are not T are searched recursively. A T child that fails the
                // predicate is skipped, and its descendants are never examined.
                T t = obj as T;

                if (t == null)
                {
                    // A match deep inside an earlier child is returned before later siblings are
                    // examined.
                    t = GetVisualChild<T>(obj, predicate);

                    if (t != null)
                        return t;
                }
                else
                {
                    if (predicate(t))
                        return t;
                }
            }

            return null;
        }
    }
}
