-- Sample customers for the customer search page.
INSERT INTO dbo.CUSTOMER (CUSTOMER_ID, CAN, PARENTRIN, BUS_NAME) VALUES
(1, '100000001', '700000001', 'Acme Freight Ltd.'),
(2, '100000002', '700000001', 'Acme Logistics Inc.'),
(3, '100000003', '700000002', 'Bluewater Haulage'),
(4, '100000004', '700000003', 'Northern Carriers'),
(5, '100000005', '700000003', 'Northern Tank Lines'),
(6, '100000006', '700000004', 'Maple Road Transport'),
(7, '100000007', '700000001', 'Acme Express'),
(8, '100000008', '700000005', 'Cedar Movers'),
(9, '100000009', '700000001', 'Acme Bulk Carriers'),
(10, '100000010', '700000001', 'Acme Cold Chain'),
(11, '100000011', '700000001', 'Acme Heavy Haul'),
(12, '100000012', '700000001', 'Acme Intermodal');
