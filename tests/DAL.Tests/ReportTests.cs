using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xunit;

namespace DAL.Tests
{
    public class ReportTests
    {
        // The calls that write, and the reads that return what was written: the stand-in keeps
        // their data instead of echoing, and the write tests cover them.
        static readonly string[] Writes =
        {
            "UpdateWIPDays", "UpdateDeadInventoryDays", "GetWIPolderdays", "GetFillitemolderDaysGetdata", "Insert_ProcessRate",
            "CreateWhatsappSchedule", "UpdateWhatsappSchedule", "GetWhatsappSchedules", "GetNotificationForWhatsappMessage",
            "InsertWhatsappMessage_Log", "GetWhatsappLogDetails", "GetCountSendMessage",
            "InsertWhatsappUserMapping", "CheckUserMapping", "BindGridUser_Supp_Cust", "GetIndividualUser",
            "InsertUpdateWhatsappManual", "CheckEnableDisable", "InsertUpdateWhatsappLicenceKey", "CheckLicenceKey", "GetServerPath",
        };

        int number;

        /// <summary>
        /// Every argument gets a value of its own, so a swapped or dropped argument anywhere
        /// between a provider and its stored procedure shows in the echoed row.
        /// </summary>
        [Fact]
        public async Task EveryReportPassesEachArgumentUnderItsName()
        {
            DataProviderFactory factory = TestDatabase.Factory();
            int reports = 0;
            foreach (PropertyInfo providerProperty in typeof(DataProviderFactory).GetProperties())
            {
                object provider = providerProperty.GetValue(factory);
                foreach (MethodInfo method in provider.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    if (Writes.Contains(method.Name))
                    {
                        continue;
                    }
                    Dictionary<string, object> expected = new Dictionary<string, object>();
                    object[] arguments = method.GetParameters().Select(parameter => Argument(parameter.ParameterType, parameter.Name, expected)).ToArray();
                    object result = method.Invoke(provider, arguments);
                    if (result is Task task)
                    {
                        await task;
                        result = task.GetType().GetProperty("Result").GetValue(task);
                    }
                    DataTable table = result as DataTable ?? ((DataSet)result).Tables[0];
                    DataRow row = Assert.Single(table.Rows.Cast<DataRow>());
                    foreach (KeyValuePair<string, object> pair in expected)
                    {
                        Assert.True(pair.Value.Equals(row[pair.Key]), $"{method.Name}: {pair.Key} is {row[pair.Key]}, not {pair.Value}");
                    }
                    reports++;
                }
            }
            Assert.Equal(70, reports);
        }

        /// <summary>
        /// A new value for the argument, kept in expected under its name; a request object's
        /// properties get theirs likewise.
        /// </summary>
        object Argument(Type type, string name, Dictionary<string, object> expected)
        {
            number++;
            object value;
            if (type == typeof(Guid)) value = Guid.NewGuid();
            else if (type == typeof(int)) value = number;
            else if (type == typeof(long)) value = (long)number;
            else if (type == typeof(string)) value = "value " + number;
            else if (type == typeof(DateTime)) value = new DateTime(2026, 1, 1).AddDays(number);
            else if (type == typeof(bool)) value = number % 2 == 0;
            else
            {
                object request = Activator.CreateInstance(type);
                foreach (PropertyInfo property in type.GetProperties())
                {
                    property.SetValue(request, Argument(property.PropertyType, property.Name, expected));
                }
                return request;
            }
            expected[name] = value;
            return value;
        }
    }
}
