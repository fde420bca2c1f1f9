using System;
using System.IO;
using System.IO.IsolatedStorage;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SuiShouYi
{
    public class SettingsTests
    {
        [Fact]
        public void AddOrUpdateValueStoresReplacesAndSaves()
        {
            AppSettingHelper.AddOrUpdateValue("Input", "hello");
            Assert.Equal("hello", AppSettingHelper.GetValueOrDefault<string>("Input", ""));
            // A new GUID each run keeps the file check below from passing on a value saved by an
            // earlier run.
            string fresh = Guid.NewGuid().ToString();
            AppSettingHelper.AddOrUpdateValue("Input", fresh);
            Assert.Equal(fresh, AppSettingHelper.GetValueOrDefault<string>("Input", ""));

            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                string saved = "";
                // Every file in the store is read, so the check does not depend on the settings
                // file's name.
                foreach (string name in store.GetFileNames())
                {
                    using (StreamReader reader = new StreamReader(store.OpenFile(name, FileMode.Open)))
                    {
                        saved += reader.ReadToEnd();
                    }
                }
                Assert.Contains(fresh, saved);
            }
        }

        [Fact]
        public void GetValueOrDefaultGivesDefaultWhenAbsentAndThrowsOnAnotherType()
        {
            Assert.Equal(7, AppSettingHelper.GetValueOrDefault("NeverStored", 7));
            AppSettingHelper.AddOrUpdateValue("Count", 3);
            // The stored int is not converted to string, so the read throws.
            Assert.Throws<InvalidCastException>(() => AppSettingHelper.GetValueOrDefault<string>("Count", ""));
        }
    }
}
