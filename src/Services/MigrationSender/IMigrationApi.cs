/*
 * Refit client that POSTs a converted cash register to the migration endpoint.
 */
using Refit;

namespace GarraRa.Services.MigrationSender;

public interface IMigrationApi
{
    [Post("/content/migration/")]
    Task<ApiResponse<String>> SendMigrationData([Body] ConvertedCashRegister cashRegister);
}
