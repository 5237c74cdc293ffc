using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using AutoMapper;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Services;
using Newtonsoft.Json;

namespace Dorrora.DairySireSearch.Repository
{
    /// <summary>
    /// Works on the Bull table of the local SQLite database directly, not through a sync table.
    /// Downloaded BullDetail records are stored as Bull rows keyed by BullKey; every query is SQL
    /// with its values passed as parameters.
    /// </summary>
    public class BullRepository
    {
        /// <summary>
        /// Index codes of the breed tiles and the column each one sorts by.
        /// </summary>
        static readonly Dictionary<string, string> traitColumns = new Dictionary<string, string>
        {
            { TraitCode.NM, "LifetimeNetMerit" },
            { TraitCode.CM, "LifetimeCheeseMerit" },
            { TraitCode.ICC, "ICC" },
            { TraitCode.TPI, "TPI" },
            { TraitCode.JPI, "JPI" },
            { TraitCode.PPR, "PPR" },
            { TraitCode.PTI, "PTI" }
        };

        /// <summary>
        /// Company, breed and animal parts of a NAAB code, e.g. "7HO12345" gives "7", "HO" and
        /// "12345".
        /// </summary>
        static readonly Regex naabCodeParts = new Regex(@"^(\d+)([A-Z]+)(\d+)$");

        /// <summary>
        /// Id is the bull's int row number, taken from the feed's Idx; every other member is
        /// matched by name.
        /// </summary>
        static readonly IMapper bullMapper = new MapperConfiguration(cfg =>
        {
            cfg.CreateMap<BullDetail, Bull>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Index));
        }).CreateMapper();

        public BullRepository()
        {
        }

        /// <summary>
        /// Callers do not await this. It opens the bull database and reads every row once on a
        /// worker thread, so the blocking table creation of the first connection stays off the UI
        /// thread and the rows are in SQLite's cache before the first search. Failures are only
        /// logged.
        /// </summary>
        public void CacheBulls()
        {
            Task.Run(async () =>
            {
                try
                {
                    await AppRepository.DairySireSearchDatabase.Table<Bull>().ToListAsync();
                }
                catch (Exception ex)
                {
                    Logger.Log(ex, false);
                }
            });
        }

        public async Task<bool> BullDataExists()
        {
            var count = await AppRepository.DairySireSearchDatabase.Table<Bull>().CountAsync();
            return (count > 0);
        }

        /// <summary>
        /// Stores each downloaded bull as a Bull row in one transaction. A bull whose BullKey is
        /// already stored is replaced, so the change feed updates bulls in place.
        /// </summary>
        public async Task SaveBullData(List<BullDetail> bullDetails)
        {
            var bulls = bullDetails.Select(ToBull).ToList();
            await AppRepository.DairySireSearchDatabase.InsertAllAsync(bulls, "OR REPLACE");
        }

        /// <summary>
        /// The newest UpdateDate stored, or DateTime.MinValue when there are no bulls, so a
        /// changed-since date then includes everything.
        /// </summary>
        public async Task<DateTime> GetLatestBullUpdateDate()
        {
            var latestBull = await AppRepository.DairySireSearchDatabase.Table<Bull>().OrderByDescending(b => b.UpdateDate).FirstOrDefaultAsync();
            return latestBull != null ? latestBull.UpdateDate : DateTime.MinValue;
        }

        public async Task<Bull> GetBullByBullKey(string bullKey)
        {
            var bulls = await AppRepository.DairySireSearchDatabase.QueryAsync<Bull>("SELECT * FROM Bull WHERE BullKey = ?", bullKey);
            return bulls.FirstOrDefault();
        }

        public async Task<Bull> GetBullByRegistrationNumber(string registrationNumber)
        {
            var bulls = await AppRepository.DairySireSearchDatabase.QueryAsync<Bull>("SELECT * FROM Bull WHERE RegistrationNumber = ? LIMIT 1", registrationNumber);
            return bulls.FirstOrDefault();
        }

        /// <summary>
        /// With a marketing list id, a DORRORA bull is found only if it is on that list
        /// (conventional or sexed); other companies' bulls are always found, as in FilterService's
        /// marketing list filter. The bull comes back with SelectedMarketingList set so its prices
        /// follow that list. A null or empty id finds the bull wherever it is.
        /// </summary>
        public async Task<Bull> GetBullByBreedCountryRegNo(string breed, string country, string registrationNumber, string marketingList)
        {
            var sql = "SELECT * FROM Bull WHERE Breed = ? AND Country = ? AND RegistrationNumber = ?";
            var args = new List<object> { breed, country, registrationNumber };
            if (!string.IsNullOrEmpty(marketingList))
            {
                sql += " AND (IFNULL(IsDorrora, 0) = 0 OR ConventionalMarketingLists LIKE ? OR SexedMarketingLists LIKE ?)";
                args.Add("%" + marketingList + "%");
                args.Add("%" + marketingList + "%");
            }

            var bull = (await AppRepository.DairySireSearchDatabase.QueryAsync<Bull>(sql + " LIMIT 1", args.ToArray())).FirstOrDefault();
            if (bull != null)
            {
                bull.SelectedMarketingList = string.IsNullOrEmpty(marketingList) ? null : marketingList;
            }
            return bull;
        }

        /// <summary>
        /// The stored bulls with these keys, each with SelectedMarketingList set to the given list.
        /// </summary>
        public async Task<List<Bull>> GetByKeys(IEnumerable<string> bullKeys, string marketingList)
        {
            var keys = bullKeys.ToArray();
            var sql = "SELECT * FROM Bull WHERE BullKey IN (" + string.Join(",", keys.Select(k => "?")) + ")";
            var bulls = await AppRepository.DairySireSearchDatabase.QueryAsync<Bull>(sql, keys.Cast<object>().ToArray());
            return WithMarketingList(bulls, marketingList);
        }

        /// <summary>
        /// Direct search: bulls whose NAAB code, secondary NAAB code, short name, long name or
        /// registration number contains the text, ignoring case. Prices follow the marketing list.
        /// </summary>
        public async Task<List<Bull>> GetBullsForDisplay(string searchString, string marketingList)
        {
            var bulls = await AppRepository.DairySireSearchDatabase.QueryAsync<Bull>("SELECT * FROM Bull WHERE " + DirectSearchClause + " ORDER BY ShortName", DirectSearchArgs(searchString));
            return WithMarketingList(bulls, marketingList);
        }

        public async Task<int> GetBullsForDisplayCount(string searchString)
        {
            return await AppRepository.DairySireSearchDatabase.ExecuteScalarAsync<int>("SELECT COUNT(*) FROM Bull WHERE " + DirectSearchClause, DirectSearchArgs(searchString));
        }

        /// <summary>
        /// The bulls of a breed for the bull list, best first by the tile's index. FilterService
        /// filters this list further in memory.
        /// </summary>
        public async Task<List<Bull>> GetBullsForDisplay(string breedCode, string traitCode, bool activeOnly, string[] companies)
        {
            return await GetBullsForBreed(breedCode, traitCode, activeOnly, companies, false);
        }

        /// <summary>
        /// As GetBullsForDisplay, limited to DORRORA bulls with a 501 or 601 sexed-semen price.
        /// </summary>
        public async Task<List<Bull>> GetBullsForDisplaySexed(string breedCode, string traitCode, bool activeOnly, string[] companies)
        {
            return await GetBullsForBreed(breedCode, traitCode, activeOnly, companies, true);
        }

        public async Task DeleteAllBulls()
        {
            await AppRepository.DairySireSearchDatabase.DeleteAllAsync<Bull>();
        }

        /// <summary>
        /// Positions 2 to 5 are the DORRORA and industry Net Merit averages, then the DORRORA and
        /// industry TPI averages; position 1 is the industry ICC average.
        /// </summary>
        public async Task<(decimal industryICC, decimal companyLNM, decimal industryLNM, decimal companyTPI, decimal industryTPI)> GetAveragesForHolstein()
        {
            const string select = "SELECT AVG(ICC) AS ICCAvg, AVG(LifetimeNetMerit) AS LNMAvg, AVG(TPI) AS TPIAvg FROM Bull WHERE ";
            var company = await GetAverages<HolsteinAverages>(select, BreedCode.HO, true);
            var industry = await GetAverages<HolsteinAverages>(select, BreedCode.HO, false);
            return (industry.ICCAvg, company.LNMAvg, industry.LNMAvg, company.TPIAvg, industry.TPIAvg);
        }

        /// <summary>
        /// Jersey without the mixed-breed bulls; positions as in GetAveragesForHolstein with Cheese
        /// Merit and JPI.
        /// </summary>
        public async Task<(decimal industryICC, decimal companyCM, decimal industryCM, decimal companyJPI, decimal industryJPI)> GetAveragesForJersey()
        {
            return await GetJerseyAverages(BreedCode.JE);
        }

        public async Task<(decimal industryICC, decimal companyCM, decimal industryCM, decimal companyJPI, decimal industryJPI)> GetAveragesForMixed()
        {
            return await GetJerseyAverages(BreedCode.XD);
        }

        public async Task<(decimal companyLNM, decimal industryLNM, decimal companyCM, decimal industryCM, decimal companyPPR, decimal industryPPR)> GetAveragesForBrownSwiss()
        {
            const string select = "SELECT AVG(LifetimeNetMerit) AS LNMAvg, AVG(LifetimeCheeseMerit) AS CMAvg, AVG(PPR) AS PPRAvg FROM Bull WHERE ";
            var company = await GetAverages<BrownSwissAverages>(select, BreedCode.BS, true);
            var industry = await GetAverages<BrownSwissAverages>(select, BreedCode.BS, false);
            return (company.LNMAvg, industry.LNMAvg, company.CMAvg, industry.CMAvg, company.PPRAvg, industry.PPRAvg);
        }

        public async Task<(decimal companyLNM, decimal industryLNM, decimal companyCM, decimal industryCM, decimal companyPPR, decimal industryPPR)> GetAveragesForMilkingShorthorn()
        {
            const string select = "SELECT AVG(LifetimeNetMerit) AS LNMAvg, AVG(LifetimeCheeseMerit) AS CMAvg, AVG(PPR) AS PPRAvg FROM Bull WHERE ";
            var company = await GetAverages<MilkingShorthornAverages>(select, BreedCode.MS, true);
            var industry = await GetAverages<MilkingShorthornAverages>(select, BreedCode.MS, false);
            return (company.LNMAvg, industry.LNMAvg, company.CMAvg, industry.CMAvg, company.PPRAvg, industry.PPRAvg);
        }

        public async Task<(decimal companyLNM, decimal industryLNM, decimal companyCM, decimal industryCM, decimal companyPTI, decimal industryPTI)> GetAveragesForGuernsey()
        {
            return await GetPTIAverages(BreedCode.GU);
        }

        /// <summary>
        /// Ayrshire compares the same three indexes as Guernsey, so it shares that row type.
        /// </summary>
        public async Task<(decimal companyLNM, decimal industryLNM, decimal companyCM, decimal industryCM, decimal companyPTI, decimal industryPTI)> GetAveragesForAyrshire()
        {
            return await GetPTIAverages(BreedCode.AY);
        }

        /// <summary>
        /// Highest stored values for the Holstein ICC rings: SUST is Health, PREF is Production
        /// Efficiency and FERT is Fertility and Fitness, as on the Holstein ICC page.
        /// </summary>
        public async Task<HolsteinICCMax> GetICCMaxForHolstein()
        {
            var args = new List<object>();
            var sql = "SELECT MAX(ICC) AS ICCMax, MAX(Health) AS SustainabilityMax, MAX(FertilityAndFitness) AS FertilityMax, MAX(ProductionEfficiency) AS ProductionMax FROM Bull WHERE " + BreedClause(BreedCode.HO, args);
            return (await AppRepository.DairySireSearchDatabase.QueryAsync<HolsteinICCMax>(sql, args.ToArray())).FirstOrDefault() ?? new HolsteinICCMax();
        }

        public async Task<JerseyICCMax> GetICCMaxForJersey()
        {
            return await GetJerseyICCMax(BreedCode.JE);
        }

        public async Task<JerseyICCMax> GetICCMaxForMixed()
        {
            return await GetJerseyICCMax(BreedCode.XD);
        }

        private async Task<JerseyICCMax> GetJerseyICCMax(string breedCode)
        {
            var args = new List<object>();
            var sql = "SELECT MAX(ICC) AS ICCMax, MAX(Sustainability) AS SustainabilityMax, MAX(Fertility) AS FertilityMax, MAX(CheeseMaximizer) AS CheeseMaximizerMax FROM Bull WHERE " + BreedClause(breedCode, args);
            return (await AppRepository.DairySireSearchDatabase.QueryAsync<JerseyICCMax>(sql, args.ToArray())).FirstOrDefault() ?? new JerseyICCMax();
        }

        private async Task<(decimal, decimal, decimal, decimal, decimal)> GetJerseyAverages(string breedCode)
        {
            const string select = "SELECT AVG(ICC) AS ICCAvg, AVG(LifetimeCheeseMerit) AS CMAvg, AVG(JPI) AS JPIAvg FROM Bull WHERE ";
            var company = await GetAverages<JerseyAverages>(select, breedCode, true);
            var industry = await GetAverages<JerseyAverages>(select, breedCode, false);
            return (industry.ICCAvg, company.CMAvg, industry.CMAvg, company.JPIAvg, industry.JPIAvg);
        }

        private async Task<(decimal, decimal, decimal, decimal, decimal, decimal)> GetPTIAverages(string breedCode)
        {
            const string select = "SELECT AVG(LifetimeNetMerit) AS LNMAvg, AVG(LifetimeCheeseMerit) AS CMAvg, AVG(PTI) AS PTIAvg FROM Bull WHERE ";
            var company = await GetAverages<GuernseyAverages>(select, breedCode, true);
            var industry = await GetAverages<GuernseyAverages>(select, breedCode, false);
            return (company.LNMAvg, industry.LNMAvg, company.CMAvg, industry.CMAvg, company.PTIAvg, industry.PTIAvg);
        }

        /// <summary>
        /// Averages over the stored bulls of the breed, or over its DORRORA bulls only. AVG skips
        /// nulls; a value no bull has comes back as 0.
        /// </summary>
        private async Task<T> GetAverages<T>(string select, string breedCode, bool dorroraOnly) where T : new()
        {
            var args = new List<object>();
            var sql = select + BreedClause(breedCode, args) + (dorroraOnly ? " AND IsDorrora = 1" : "");
            return (await AppRepository.DairySireSearchDatabase.QueryAsync<T>(sql, args.ToArray())).FirstOrDefault() ?? new T();
        }

        private async Task<List<Bull>> GetBullsForBreed(string breedCode, string traitCode, bool activeOnly, string[] companies, bool sexedOnly)
        {
            var args = new List<object>();
            var sql = new StringBuilder("SELECT * FROM Bull WHERE ").Append(BreedClause(breedCode, args));

            // DORRORA bulls stay in whatever their status: the marketing list filter decides which
            // of them are shown.
            if (activeOnly)
            {
                sql.Append(" AND (IsActive = 1 OR IsDorrora = 1)");
            }

            if (sexedOnly)
            {
                sql.Append(" AND IsDorrora = 1 AND (RetailPrice501 IS NOT NULL OR RetailPrice601 IS NOT NULL)");
            }

            // Companies are OR-ed, with the same rules as FilterService's company filter.
            var companyClauses = new List<string>();
            foreach (var company in companies ?? new string[0])
            {
                var controllerNumber = FilterableCompanies.GetControllerNumber(company);
                if (company == FilterableCompanies.Dorrora)
                {
                    companyClauses.Add("IsDorrora = 1");
                }
                else if (!string.IsNullOrEmpty(controllerNumber))
                {
                    companyClauses.Add("ControllerNumber = ?");
                    args.Add(controllerNumber);
                }
                else
                {
                    // "Other": no controller number, or one no listed company has.
                    companyClauses.Add("(TRIM(IFNULL(ControllerNumber, '')) = '' OR ControllerNumber NOT IN ('1', '29', '14', '11', '7', '200', 'Sexing Technologies'))");
                }
            }
            if (companyClauses.Any())
            {
                sql.Append(" AND (").Append(string.Join(" OR ", companyClauses)).Append(")");
            }

            if (traitCode != null && traitColumns.TryGetValue(traitCode, out string traitColumn))
            {
                sql.Append(" ORDER BY ").Append(traitColumn).Append(" DESC");
            }

            return await AppRepository.DairySireSearchDatabase.QueryAsync<Bull>(sql.ToString(), args.ToArray());
        }

        /// <summary>
        /// Mixed breed (XD) is a bull bred XD or one whose NAAB code contains XD, as BreedName
        /// names a JE bull with such a code Mixed; Jersey leaves those out.
        /// </summary>
        private static string BreedClause(string breedCode, List<object> args)
        {
            if (breedCode == BreedCode.XD)
            {
                args.Add(BreedCode.XD);
                args.Add("%" + BreedCode.XD + "%");
                return "(Breed = ? OR NAABCode LIKE ?)";
            }

            args.Add(breedCode);
            if (breedCode == BreedCode.JE)
            {
                args.Add("%" + BreedCode.XD + "%");
                return "(Breed = ? AND IFNULL(NAABCode, '') NOT LIKE ?)";
            }
            return "Breed = ?";
        }

        const string DirectSearchClause = "(NAABCode LIKE ? OR NAABCodeSecondary LIKE ? OR ShortName LIKE ? OR LongName LIKE ? OR RegistrationNumber LIKE ?)";

        private static object[] DirectSearchArgs(string searchString)
        {
            var pattern = "%" + searchString + "%";
            return new object[] { pattern, pattern, pattern, pattern, pattern };
        }

        private static List<Bull> WithMarketingList(List<Bull> bulls, string marketingList)
        {
            foreach (var bull in bulls)
            {
                bull.SelectedMarketingList = string.IsNullOrEmpty(marketingList) ? null : marketingList;
            }
            return bulls;
        }

        /// <summary>
        /// Copies a downloaded bull into a Bull row. The NAAB code is split into its parts, and the
        /// marketing lists go into two JSON strings: sexed entries are those whose code is "501" or
        /// "601" + breed + animal code, as the sexed prices of Bull look for; all others are
        /// conventional. No entries leave the string null.
        /// </summary>
        private static Bull ToBull(BullDetail bullDetail)
        {
            var bull = bullMapper.Map<Bull>(bullDetail);

            var naabMatch = naabCodeParts.Match(bull.NAABCode ?? string.Empty);
            if (naabMatch.Success)
            {
                bull.NAABCompanyCode = naabMatch.Groups[1].Value;
                bull.NAABBreedCode = naabMatch.Groups[2].Value;
                bull.NAABAnimalCode = naabMatch.Groups[3].Value;
            }

            var marketingLists = bullDetail.MarketingLists ?? new List<MarketingListBull>();
            var sexedCodes = new[] { "501" + bull.NAABBreedCode + bull.NAABAnimalCode, "601" + bull.NAABBreedCode + bull.NAABAnimalCode };
            var sexed = marketingLists.Where(m => naabMatch.Success && sexedCodes.Contains(m.NAABCode)).ToList();
            var conventional = marketingLists.Except(sexed).ToList();

            bull.ConventionalMarketingLists = conventional.Any() ? JsonConvert.SerializeObject(conventional) : null;
            bull.SexedMarketingLists = sexed.Any() ? JsonConvert.SerializeObject(sexed) : null;

            return bull;
        }
    }
}
