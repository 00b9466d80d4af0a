// Stand-in for the COM+ administration type library (COMAdmin, comadmin.dll), which exists only on
// Windows. It keeps an in-memory catalog for the life of the process: collections of objects with
// named values, read by Populate and written by SaveChanges, as the real catalog does.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace COMAdmin
{
    public interface COMAdminCatalog
    {
        object GetCollection(string bstrCollName);
        void ImportComponent(string bstrApplIdOrName, string bstrCLSIDOrProgID);
        void ShutdownApplication(string bstrApplIdOrName);
    }

    public class COMAdminCatalogClass : COMAdminCatalog
    {
        // Saved objects of each collection, by its path: the parent collection's path, the parent
        // object's key and the collection's name.
        internal static readonly Dictionary<string, List<Dictionary<string, object>>> Store = new Dictionary<string, List<Dictionary<string, object>>>(StringComparer.OrdinalIgnoreCase);

        public object GetCollection(string bstrCollName)
        {
            return new COMAdminCatalogCollection(bstrCollName);
        }

        /// <summary>
        /// In this stub, importing only adds a component whose CLSID value is the given string and
        /// saves it under the application's Components collection. The real catalog reads the
        /// component's registration and fills in its properties from there.
        /// </summary>
        public void ImportComponent(string bstrApplIdOrName, string bstrCLSIDOrProgID)
        {
            COMAdminCatalogCollection apps = (COMAdminCatalogCollection)GetCollection("Applications");
            COMAdminCatalogCollection components = (COMAdminCatalogCollection)apps.GetCollection("Components", FindApplication(apps, bstrApplIdOrName).Key);
            COMAdminCatalogObject component = (COMAdminCatalogObject)components.Add();
            component.set_Value("CLSID", bstrCLSIDOrProgID);
            components.SaveChanges();
        }

        public void ShutdownApplication(string bstrApplIdOrName)
        {
            // Nothing runs in a COM+ process here; the application only has to exist.
            FindApplication((COMAdminCatalogCollection)GetCollection("Applications"), bstrApplIdOrName);
        }

        static COMAdminCatalogObject FindApplication(COMAdminCatalogCollection apps, string idOrName)
        {
            apps.Populate();
            for (int i = 0; i < apps.Count; i++)
            {
                COMAdminCatalogObject app = (COMAdminCatalogObject)apps[i];
                if (string.Equals(Convert.ToString(app.get_Value("ID")), idOrName, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(Convert.ToString(app.get_Value("Name")), idOrName, StringComparison.OrdinalIgnoreCase))
                    return app;
            }
            throw new COMException("Application not found in the catalog: " + idOrName);
        }
    }

    public class COMAdminCatalogCollection
    {
        readonly string storeKey;
        List<COMAdminCatalogObject> items = new List<COMAdminCatalogObject>();

        internal COMAdminCatalogCollection(string path)
        {
            storeKey = path;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public object this[int lIndex]
        {
            get { return items[lIndex]; }
        }

        public bool RemoveEnabled
        {
            get { return true; }
        }

        public void Populate()
        {
            items = new List<COMAdminCatalogObject>();
            List<Dictionary<string, object>> saved;
            if (COMAdminCatalogClass.Store.TryGetValue(storeKey, out saved))
                foreach (Dictionary<string, object> values in saved)
                    items.Add(new COMAdminCatalogObject(new Dictionary<string, object>(values, StringComparer.OrdinalIgnoreCase)));
        }

        public object Add()
        {
            COMAdminCatalogObject obj = new COMAdminCatalogObject(new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase));
            items.Add(obj);
            return obj;
        }

        public void Remove(int lIndex)
        {
            items.RemoveAt(lIndex);
        }

        public int SaveChanges()
        {
            List<Dictionary<string, object>> saved = new List<Dictionary<string, object>>();
            foreach (COMAdminCatalogObject obj in items)
                saved.Add(new Dictionary<string, object>(obj.Values, StringComparer.OrdinalIgnoreCase));
            COMAdminCatalogClass.Store[storeKey] = saved;
            // This stub returns the count of all objects in the collection, whereas the real
            // SaveChanges returns the number of objects that were changed.
            return saved.Count;
        }

        public object GetCollection(string bstrCollName, object varObjectKey)
        {
            COMAdminCatalogCollection child = new COMAdminCatalogCollection(storeKey + "/" + Convert.ToString(varObjectKey) + "/" + bstrCollName);
            child.Populate();
            return child;
        }
    }

    public class COMAdminCatalogObject
    {
        internal readonly Dictionary<string, object> Values;

        internal COMAdminCatalogObject(Dictionary<string, object> values)
        {
            Values = values;
        }

        public object get_Value(string bstrPropName)
        {
            object value;
            return Values.TryGetValue(bstrPropName, out value) ? value : null;
        }

        public void set_Value(string bstrPropName, object val)
        {
            Values[bstrPropName] = val;
        }

        /// <summary>The ID of an object that has one (applications, components), else its Name.</summary>
        public object Key
        {
            get { return get_Value("ID") ?? get_Value("Name"); }
        }
    }
}
