/*
 * Loads meal types, prestations and saved links from XML files in the current working folder, and
 * adds or removes links by rewriting the whole links file. One lazily created instance is handed
 * out. It keeps no data, so every call reads the files afresh. Each change reads the full list,
 * edits it in memory and writes it back.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Easilys.Transport;
using Easilys_x_Orcadia.MappingForm.ViewControler;

namespace Easilys_x_Orcadia.ViewControler
{
    // The meal types (Easilys) and the prestations (Orcadia) are read from lists exported to the
    // working folder; the links are kept there too.
    public class ViewControlerEasilys
    {
        /// <summary>
        /// These names are relative, so they resolve against the current working directory. The
        /// tests rely on this by switching that directory.
        /// </summary>
        private const string MealTypesFile = "MealTypes.xml";
        private const string PrestationsFile = "Prestations.xml";
        private const string MealTypesPrestationFile = "MealTypesPrestation.xml";

        private static ViewControlerEasilys viewControlerInstance;

        private ViewControlerEasilys()
        {
        }

        public static ViewControlerEasilys geViewControlerInstance()
        {
            if (viewControlerInstance == null)
            {
                viewControlerInstance = new ViewControlerEasilys();
            }
            return viewControlerInstance;
        }

        public List<MealTypeTransport> GetMealTypes()
        {
            return Read<MealTypeTransport>(MealTypesFile);
        }

        public List<PrestationOrcadiaTransport> GetPrestation()
        {
            return Read<PrestationOrcadiaTransport>(PrestationsFile);
        }

        public List<MealTypePrestation> GetMealTypesPrestation()
        {
            return Read<MealTypePrestation>(MealTypesPrestationFile);
        }

        public void AddMealTypePrestation(int prestationId, int mealTypeId)
        {
            List<MealTypePrestation> mealTypesPrestation = GetMealTypesPrestation();
            // A pair that is already present is not added again, and the file is left untouched.
            // For example, adding (20, 1) twice leaves one entry.
            if (!mealTypesPrestation.Exists(m => m.IdOrcadia == prestationId && m.Id_Easilys == mealTypeId))
            {
                mealTypesPrestation.Add(new MealTypePrestation { IdOrcadia = prestationId, Id_Easilys = mealTypeId });
                Write(MealTypesPrestationFile, mealTypesPrestation);
            }
        }

        public void RemoveMealTypePrestation(int idOrcadia, int idEasilys)
        {
            List<MealTypePrestation> mealTypesPrestation = GetMealTypesPrestation();
            // Removes every entry that matches both ids. The file is rewritten even when nothing
            // matched.
            mealTypesPrestation.RemoveAll(m => m.IdOrcadia == idOrcadia && m.Id_Easilys == idEasilys);
            Write(MealTypesPrestationFile, mealTypesPrestation);
        }

        private static List<T> Read<T>(string fileName)
        {
            // A missing file reads as an empty list, so the screen can open before any link has
            // been saved.
            if (!File.Exists(fileName))
            {
                return new List<T>();
            }
            using (FileStream stream = File.OpenRead(fileName))
            {
                return (List<T>)new XmlSerializer(typeof(List<T>)).Deserialize(stream);
            }
        }

        private static void Write<T>(string fileName, List<T> list)
        {
            // File.Create truncates an existing file, so the written list replaces the previous
            // contents.
            using (FileStream stream = File.Create(fileName))
            {
                new XmlSerializer(typeof(List<T>)).Serialize(stream, list);
            }
        }
    }
}
