using System;
using System.Collections.Generic;
using System.Reflection;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// Access to task, resource and assignment values by field ID. A task field's constant in
    /// TaskFieldConstants carries the name of the Task property that holds it; a resource field's
    /// constant FIELD_RESOURCE_X in HPV7Lib names the Resource property X written in Pascal case
    /// (FIELD_RESOURCE_BASELINE1_COST is Baseline1Cost), unique IDs and notes aside. The maps are
    /// built once by reflection over those constants. A field without a property gives null.
    /// </summary>
    public static class MPPFields
    {
        /// <summary>
        /// Header and footer codes of project fields and the field names they stand for, paired by
        /// index. The readers replace each code by "&amp;[name]" after the general codes; no
        /// project-field code is known beyond those, so the lists are empty and such codes keep
        /// their stored text.
        /// </summary>
        public static readonly string[] HF_KEYS = new string[0];
        public static readonly string[] HF_TASKS = new string[0];

        private const BindingFlags PropertyFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private static Dictionary<int, PropertyInfo> s_taskProperties;
        private static Dictionary<int, PropertyInfo> s_resourceProperties;
        private static readonly object s_lock = new object();

        public static object GetTaskPropertyValue(int field, Task task)
        {
            return GetValue(TaskProperty(field), task);
        }

        public static object GetResourcePropertyValue(int field, Resource resource)
        {
            return GetValue(ResourceProperty(field), resource);
        }

        /// <summary>
        /// Stores value in the task field. A value of another type than the field's, or a field
        /// that cannot be written, is ignored.
        /// </summary>
        public static void SetTaskPropertyValue(int field, Task task, object value)
        {
            SetValue(TaskProperty(field), task, value);
        }

        public static void SetResourcePropertyValue(int field, Resource resource, object value)
        {
            SetValue(ResourceProperty(field), resource, value);
        }

        /// <summary>
        /// The type of the value a task or resource field holds (for example MPPDate), or null for
        /// an unknown field.
        /// </summary>
        public static Type GetType(int field, ClassType type)
        {
            PropertyInfo property = type == ClassType.RESOURCE ? ResourceProperty(field) : type == ClassType.TASK ? TaskProperty(field) : null;
            return property == null ? null : property.PropertyType;
        }

        /// <summary>
        /// The value an assignment row shows in a column of a usage view. In the task usage view
        /// (TASK) the columns are task fields and the assignment's name is its resource's; in the
        /// resource usage view (RESOURCE) they are resource fields and its name is its task's. The
        /// other fields take the assignment's property of the same name (Units for the
        /// assignment units, Delay for the assignment delay); fields an assignment does not have
        /// give null.
        /// </summary>
        public static object GetAssignmentPropertyValue(int field, ResourceAssignment assignment, ClassType type)
        {
            PropertyInfo source = type == ClassType.RESOURCE ? ResourceProperty(field) : TaskProperty(field);
            if (source == null || assignment == null)
            {
                return null;
            }
            switch (source.Name)
            {
                case "Name":
                    return type == ClassType.RESOURCE ? assignment.TaskName : assignment.ResourceName;
                case "UniqueID":
                    return assignment.AssignmentUniqueID;
                case "ID":
                    return null;
                case "AssignmentUnits":
                    return assignment.Units;
                case "AssignmentDelay":
                    return assignment.Delay;
            }
            PropertyInfo target = typeof(ResourceAssignment).GetProperty(source.Name, PropertyFlags);
            return GetValue(target, assignment);
        }

        /// <summary>
        /// A field value as cell text: dates in the given date pattern, values that have a
        /// language form (durations, work, flags, enumerations) in lang, others as they print.
        /// </summary>
        internal static string FormatValue(object value, int pattern, Lang lang)
        {
            if (value == null)
            {
                return "";
            }
            MPPDate date = value as MPPDate;
            if (date != null)
            {
                return date.ToString(pattern);
            }
            MethodInfo localized = value.GetType().GetMethod("ToString", PropertyFlags, null, new Type[] { typeof(Lang) }, null);
            if (localized != null && lang != null)
            {
                return (string)localized.Invoke(value, new object[] { lang }) ?? "";
            }
            return value.ToString() ?? "";
        }

        private static object GetValue(PropertyInfo property, object item)
        {
            if (property == null || item == null || property.GetGetMethod(true) == null)
            {
                return null;
            }
            return property.GetValue(item, null);
        }

        private static void SetValue(PropertyInfo property, object item, object value)
        {
            if (property == null || item == null || property.GetSetMethod(true) == null)
            {
                return;
            }
            if (value != null && !property.PropertyType.IsInstanceOfType(value))
            {
                return;
            }
            property.SetValue(item, value, null);
        }

        private static PropertyInfo TaskProperty(int field)
        {
            PropertyInfo property;
            Maps();
            s_taskProperties.TryGetValue(field, out property);
            return property;
        }

        private static PropertyInfo ResourceProperty(int field)
        {
            PropertyInfo property;
            Maps();
            s_resourceProperties.TryGetValue(field, out property);
            return property;
        }

        private static void Maps()
        {
            lock (s_lock)
            {
                if (s_taskProperties != null)
                {
                    return;
                }
                Dictionary<int, PropertyInfo> tasks = new Dictionary<int, PropertyInfo>();
                foreach (FieldInfo constant in typeof(TaskFieldConstants).GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    Add(tasks, (int)constant.GetRawConstantValue(), typeof(Task), constant.Name);
                }
                Dictionary<int, PropertyInfo> resources = new Dictionary<int, PropertyInfo>();
                const string prefix = "FIELD_RESOURCE_";
                foreach (FieldInfo constant in typeof(HPV7Lib).GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    string name = "";
                    foreach (string word in constant.Name.Substring(prefix.Length).Split('_'))
                    {
                        name += word.Substring(0, 1) + word.Substring(1).ToLowerInvariant();
                    }
                    if (name.EndsWith("Uid"))
                    {
                        name = name.Substring(0, name.Length - 3) + "UniqueID";
                    }
                    if (name == "Notes")
                    {
                        name = "NotesText";
                    }
                    Add(resources, (int)constant.GetRawConstantValue(), typeof(Resource), name);
                }
                s_resourceProperties = resources;
                s_taskProperties = tasks;
            }
        }

        private static void Add(Dictionary<int, PropertyInfo> map, int field, Type type, string name)
        {
            PropertyInfo property;
            try
            {
                property = type.GetProperty(name, PropertyFlags | BindingFlags.IgnoreCase);
            }
            catch (AmbiguousMatchException)
            {
                property = type.GetProperty(name, PropertyFlags);
            }
            if (property != null && property.GetIndexParameters().Length == 0)
            {
                map[field] = property;
            }
        }
    }
}
